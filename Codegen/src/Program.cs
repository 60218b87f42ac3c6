/*
 * Turns a named external definition into C# source files. It runs a printer executable, parses its
 * JSON output into an ExternalDefinition and marks clashing property names. It then builds syntax
 * trees for user-defined types, key rows, accessors and a wrapper, test-compiles them and writes
 * each tree to ./output. The test compilation and the API type probe share one lazily built
 * reference list, so the .NET Standard pack and the three Zaltario API assemblies are resolved at
 * most once per run. A failed fetch or parse stops the run after a message, while a failed test
 * compilation only prints a warning.
 */
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using Codegen.Syntax;
using ExtensionMethods;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.CodeAnalysis.Testing;
using Newtonsoft.Json;
namespace Codegen;

class Program
{
    // these assemblies (.NET framework) must be present for code generation to work. It is not necessary for
    // the entirety of the framework to be standalone in the output folder
    private static readonly string[] neededAssemblies =
    [
        "mscorlib.dll",
        "netstandard.dll",
        "System.Runtime.dll",
        "System.Console.dll",
        "System.Runtime.Extensions.dll",
        "System.Runtime.InteropServices.dll",
        "System.Collections.dll",
        "System.Threading.dll",
    ];

    // parsed references for neededAssemblies
    private static readonly Lazy<List<MetadataReference>> platformReferences = new(() =>
        GetReferenceAssemblies(neededAssemblies).ToList());

    // empty compilation used to look up types in the Zaltario API assemblies
    private static readonly Lazy<CSharpCompilation> apiTypeProbe = new(() =>
        CSharpCompilation.Create(
            "ApiTypeProbe",
            references: platformReferences.Value));

    private static void Main(string[] args)
    {
        if (args.Count() < 1)
        {
            Console.WriteLine($"usage: {GetApplicationRoot()} <external definition name>");
            Console.WriteLine($"  version {GetApplicationVersion()}");
            Console.WriteLine("Code generator for external definition implementations");
            return;
        }

        string data;

        // run the external definition printer with a built in API
        try
        {
            data = GetExternalDefinition(args[0]);
        }
        catch (Exception e)
        {
            Console.WriteLine($"error retrieving external definition {e.Message}");
            return;
        }

        ExternalDefinition externalDefinition;

        // parse the JSON definition as an ExternalDefinition object
        try
        {
            externalDefinition = JsonConvert.DeserializeObject<ExternalDefinition>(data);

            // flag property names that are not unique
            for (var i = 0; i < externalDefinition.Uses.Count; i++)
            {
                var prop = externalDefinition.Uses[i];
                
                // A use is ambiguous when another use shares its short name (the use itself is
                // counted, hence > 1), or when a set has the same short name under a different
                // long name. For example, use short X, long P.X and set short X, long Q.X both
                // fall back to their long names. A set with the same long name does not count
                // here.
                prop.AmbiguousName = externalDefinition.Uses.Count(x => x.ShortCodeName == prop.ShortCodeName) > 1 ||
                                     externalDefinition.Sets.Count(x =>
                                         x.ShortCodeName == prop.ShortCodeName && x.LongCodeName != prop.LongCodeName) >
                                     0;
            }

            for (var i = 0; i < externalDefinition.Sets.Count; i++)
            {
                var prop = externalDefinition.Sets[i];
                
                // This mirrors the rule above from the set side. A use with matching short and
                // long names is not counted, so a property that is both used and set keeps its
                // short name.
                prop.AmbiguousName = externalDefinition.Uses.Count(x => x.ShortCodeName == prop.ShortCodeName && x.LongCodeName != prop.LongCodeName) >
                                     0 ||
                                     externalDefinition.Sets.Count(x => x.ShortCodeName == prop.ShortCodeName) > 1;
            }
        }
        catch (Exception e)
        {
            Console.WriteLine($"error parsing exernal definition {e.Message}");
            return;
        }

        var syntax = GenerateSyntax(externalDefinition);
        
        // check that the generated code compiles
        if (!CheckCompilation(externalDefinition.Name, syntax.Select(x => x.Value).ToList()))
        {
            Console.WriteLine("WARNING: generating code anyway, but it may not compile");
        }

        // Files are written even when the test compilation failed. The relative path resolves
        // against the current working directory, not the executable's folder.
        EmitFiles("./output", syntax);
    }

    static string GetApplicationRoot()
    {
        return "ubigen";
    }

    static string GetApplicationVersion()
    {
        return Assembly.GetEntryAssembly().GetName().Version.ToString();
    }

    /// <summary>
    /// On Windows and Linux the printer must sit beside this assembly. On any other OS the bare
    /// name is handed to Process, so finding the executable is left to the launcher's own lookup.
    /// </summary>
    static string GetExternalDefinitionPrinterPath()
    {
        var directory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

        var path = "";

        if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
        {
            path = Path.Combine(directory, "zaltario_external_definition_printer.exe");
        }
        else if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
        {
            path = Path.Combine(directory, "zaltario_external_definition_printer");
        }
        else
        {
            path = "zaltario_external_definition_printer";
        }

        return path;
    }
    
    /// <summary>
    /// Runs the printer with the definition name as its only argument and returns all of its
    /// standard output. Output is read to the end before waiting, so the child cannot stall on a
    /// full pipe, and the wait is capped at 60 seconds. A printer that writes something other than
    /// JSON shows up in Main as a parse error.
    /// </summary>
    static string GetExternalDefinition(string externalName)
    {
        using var process = new Process();
        process.StartInfo.ArgumentList.Add(externalName);
        process.StartInfo.UseShellExecute = false;
        process.StartInfo.RedirectStandardOutput = true;
        var executablePath = GetExternalDefinitionPrinterPath();
        process.StartInfo.FileName = executablePath;
        process.Start();
        string data = process.StandardOutput.ReadToEnd();
        process.WaitForExit(60 * 1000);
        return data;
    }

    /// <summary>
    /// Only user-defined types produce a file, keyed by Utils.GetFileName. Predefined types are
    /// skipped, and any other IPropertyType kind is only logged. Dictionary.Add throws on a
    /// repeated file name, so each type must map to a distinct name.
    /// </summary>
    static Dictionary<string, SyntaxTree> GetZaltarioObjectSyntax(NameSyntax parentNamespace,
        IEnumerable<TypeDetails> typeDetails)
    {
        var syntax = new Dictionary<string, SyntaxTree>();

        foreach (var typeDetail in typeDetails)
        {
            switch (typeDetail.Type)
            {
                case PredefinedPropertyType:
                    break;

                case UserDefinedPropertyType:
                    syntax.Add(Utils.GetFileName(typeDetail.Type),
                        ZaltarioTypeGeneration.GenerateUdlType(parentNamespace, typeDetail).SyntaxTree);

                    break;
                default:
                    Console.WriteLine($"incorrect type {typeDetail.Type.GetType().ToString()}");
                    break;
            }
        }

        return syntax;
    }


    /// <summary>
    /// Yields two files per property, both named from GetCodeName. Main marks clashing short names
    /// as ambiguous because two properties with the same code name would make Dictionary.Add in
    /// GenerateSyntax throw.
    /// </summary>
    static Dictionary<string, SyntaxTree> GeneratePropertySyntax(NameSyntax parentNamespace,
        PropertyDetails propertyDetails, bool isGetter, bool isSetter, bool isCellular)
    {
        return new Dictionary<string, SyntaxTree>()
        {
            {propertyDetails.GetKeyRowName(), KeyRowGeneration.GenerateKeyRow(parentNamespace, propertyDetails).SyntaxTree},
            {
                propertyDetails.GetCodeName() + "Accessor",
                AccessorGeneration.GenerateAccessor(parentNamespace, propertyDetails, isGetter, isSetter, isCellular)
                    .SyntaxTree
            },
        };
    }

    // Build the syntax tree for the external definition root.
    static Dictionary<string, SyntaxTree> GenerateSyntax(ExternalDefinition externalDefinition)
    {
        // This is the same namespace that PropertyDetailsConverter treats as generated, so types
        // declared under it are classified as user-defined.
        var parentNamespace = SyntaxFactory.ParseName("Zaltario.UDMAPI");
        var type_results = GetZaltarioObjectSyntax(parentNamespace, externalDefinition.Types);

        // Collapse duplicate properties, merging get-only and set-only accessors.
        var accessorMap = new Dictionary<PropertyDetails, AccessorProperties>();
        foreach (var prop in externalDefinition.Uses)
        {
            accessorMap[prop] = new AccessorProperties { IsGetter = true, IsSetter = false };
        }

        // Map keys use PropertyDetails equality (short name, long name and full property), so a
        // use and a set of the same property share one entry. A set-only property still gets a
        // getter. Writing props back keeps the update whether AccessorProperties is a class or a
        // struct.
        foreach (var prop in externalDefinition.Sets)
        {
            if (!accessorMap.TryGetValue(prop, out var props))
            {
                props = new AccessorProperties { IsGetter = true, IsSetter = true };
            }
            else
            {
                props.IsSetter = true;
            }

            accessorMap[prop] = props;
        }

        foreach (var kvp in accessorMap)
        {
            foreach (var prop_result in GeneratePropertySyntax(parentNamespace, kvp.Key, kvp.Value.IsGetter,
                         kvp.Value.IsSetter, externalDefinition.Cellular))
            {
                type_results.Add(prop_result.Key, prop_result.Value);
            }
        }

        // add the outer wrapper definition
        type_results.Add(externalDefinition.Name + "Wrapper", WrapperGeneration.GenerateWrapper(parentNamespace, externalDefinition).SyntaxTree);
        return type_results;
    }

    /// <summary>
    /// Resolves the .NET Standard 2.0 reference pack through Microsoft.CodeAnalysis.Testing,
    /// blocking on the async call. It keeps only the files listed in neededAssemblies by matching
    /// each reference's Display file name, then adds the three API assemblies from the Ubilib
    /// folder next to this executable. CreateFromFile throws if any of them is missing.
    /// </summary>
    private static IEnumerable<MetadataReference> GetReferenceAssemblies(IEnumerable<string> neededAssemblies)
    {
        // get .NET standard references
        var standardReferences = Task.Run(async () =>
            await ReferenceAssemblies.NetStandard.NetStandard20.ResolveAsync("netstandard", CancellationToken.None))
            .Result;

        // filter .NET standard for assemblies we need
        var references = standardReferences.Where(x => neededAssemblies.Contains(Path.GetFileName(x.Display))).ToList();

        // add API assemblies
        var binLocation = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Ubilib");
        references.Add(MetadataReference.CreateFromFile(Path.Combine(binLocation, "ZaltarioPlatform.dll")));
        references.Add(MetadataReference.CreateFromFile(Path.Combine(binLocation, "ZaltarioApiBase.dll")));
        references.Add(MetadataReference.CreateFromFile(Path.Combine(binLocation, "ZaltarioSmartSpace.dll")));

        return references;
    }

    /// <summary>
    ///     Returns true if a public type with the given fully-qualified metadata name exists in
    ///     any of the referenced assemblies.
    /// </summary>
    internal static bool ApiHasType(string fullyQualifiedName)
    {
        // The probe compilation has no source, so its references are the only places a type can be
        // found. It is also what PropertyDetailsConverter.ApiHasClass queries.
        var probe = apiTypeProbe.Value;

        foreach (var reference in probe.References)
        {
            if (probe.GetAssemblyOrModuleSymbol(reference) is not IAssemblySymbol assembly)
                continue;

            // GetTypeByMetadataName expects metadata syntax, such as a plus sign for nested types,
            // and returns null when that assembly lacks the name. An internal type is skipped and
            // the search moves on to the next reference.
            var type = assembly.GetTypeByMetadataName(fullyQualifiedName);
            if (type is not null && type.DeclaredAccessibility == Accessibility.Public)
                return true;
        }

        return false;
    }

    // perform a compilation operation and check if the generated source compiles correctly
    static bool CheckCompilation(string externalName, List<SyntaxTree> syntaxTrees)
    {
        // The Pascal-cased name only labels the in-memory assembly. Emit targets a MemoryStream,
        // so nothing reaches disk.
        externalName = externalName.ToPascalCase();

        var references = platformReferences.Value;
        string assemblyName = externalName + ".dll";

        var compilationOptions = new CSharpCompilationOptions(outputKind: OutputKind.DynamicallyLinkedLibrary)
            .WithOptimizationLevel(OptimizationLevel.Debug)
            .WithPlatform(Platform.AnyCpu);

        CSharpCompilation compilation = CSharpCompilation.Create(
            assemblyName: assemblyName,
            syntaxTrees: syntaxTrees,
            references: references,
            options: compilationOptions);

        Console.WriteLine("Performing test compilation...");
        using MemoryStream ms = new MemoryStream();
        var emitResult = compilation.Emit(ms);

        if (!emitResult.Success)
        {
            Console.WriteLine("Error(s) compiling assembly:");
            foreach (var diag in emitResult.Diagnostics)
            {
                Console.WriteLine(diag.ToString());
            }

            return false;
        }
        else
        {
            Console.WriteLine("Compilation success");
            return true;
        }
    }

    static bool EmitFiles(string output, Dictionary<string, SyntaxTree> syntax)
    {
        try
        {
            if (!Directory.Exists(output))
            {
                Directory.CreateDirectory(output);
            }

            foreach (var source in syntax)
            {
                // Each dictionary key becomes a file name, and an existing file with that name is
                // overwritten. ToFullString keeps trivia such as whitespace and comments.
                var fileName = $"{source.Key}.cs";
                var relativePath = fileName;

                Console.WriteLine($"Writing file {relativePath}");

                File.WriteAllText(Path.Combine(output, relativePath),
                    source.Value.GetRoot().ToFullString());
            }

            return true;
        }
        catch (IOException ex)
        {
            // Only I/O, argument and access errors become a false result; other exceptions
            // propagate to Main.
            Console.WriteLine($"Error emitting output: {ex.Message}");
            return false;
        }
        catch (ArgumentException ex)
        {
            Console.WriteLine($"Error emitting output: {ex.Message}");
            return false;
        }
        catch (UnauthorizedAccessException ex)
        {
            Console.WriteLine($"Error emitting output: {ex.Message}");
            return false;
        }
    }
}
