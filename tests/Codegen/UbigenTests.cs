/*
 * Runs the built ubigen app host as a child process, each run in its own new temporary working
 * folder, and checks its console text and the files it writes under output/. The folder holding
 * ubigen comes from an AssemblyMetadata attribute named UbigenDirectory. Every temporary folder is
 * recorded and deleted in Dispose, which xUnit calls after each test. A run can be given
 * definitions text: it is written to definitions.json in the run's folder, and
 * ZALTARIO_DEFINITIONS is pointed at that file, so that the definition printer, which reads that
 * variable, sees the test's own definitions instead of its default file.
 */
using System.Diagnostics;
using System.Reflection;
using Xunit;

namespace Zaltario.Tests.Codegen
{
    /// Runs ubigen as a user does: its app host in its output folder, in a fresh working folder.
    public class UbigenTests : IDisposable
    {
        readonly List<string> folders = new();

        /// <summary>
        /// Single throws if the attribute is missing or appears twice, so such a build fails as
        /// soon as the class is first used.
        /// </summary>
        static readonly string UbigenDirectory = typeof(UbigenTests).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>()
            .Single(x => x.Key == "UbigenDirectory").Value;

        public void Dispose()
        {
            // Deletes recursively, so everything ubigen wrote, including output/, goes too.
            foreach (var folder in folders) Directory.Delete(folder, true);
        }

        string TempFolder(string prefix)
        {
            folders.Add(Directory.CreateTempSubdirectory(prefix).FullName);
            // The folder just added is the last one in the list.
            return folders[^1];
        }

        (string Output, string Folder) Run(string ubigenDirectory, string definitions, params string[] args)
        {
            var folder = TempFolder("ubigen-");
            var start = new ProcessStartInfo(Path.Combine(ubigenDirectory, "ubigen"))
            {
                WorkingDirectory = folder, RedirectStandardOutput = true, RedirectStandardError = true,
            };
            foreach (var arg in args) start.ArgumentList.Add(arg);
            if (definitions != null)
            {
                File.WriteAllText(Path.Combine(folder, "definitions.json"), definitions);
                start.Environment["ZALTARIO_DEFINITIONS"] = Path.Combine(folder, "definitions.json");
            }
            using var process = Process.Start(start);
            // Standard error is read asynchronously while standard output is read to the end, so
            // the child cannot block on a full pipe while the other one is being drained.
            var error = process.StandardError.ReadToEndAsync();
            var output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            // Output and error are joined with output first, so assertions find a message
            // whichever stream carries it.
            return (output + error.Result, folder);
        }

        static string[] Files(string folder, string pattern = "*.cs")
        {
            // Only file names, sorted, so tests can compare whole arrays without depending on the
            // order of the directory listing.
            return Directory.GetFiles(Path.Combine(folder, "output"), pattern).Select(Path.GetFileName).Order().ToArray();
        }

        static void AssertTestCompileSucceeds(string output)
        {
            Assert.Contains("Performing test compilation...", output);
            Assert.Contains("Compilation success", output);
        }

        [Fact]
        public void NoArgumentPrintsUsageAndVersion()
        {
            // No arguments and no definitions; the usage text and the version are both expected in
            // the combined output.
            var (output, _) = Run(UbigenDirectory, null);
            Assert.Contains("usage: ubigen <external definition name>", output);
            Assert.Contains("version 0.1.0.0", output);
        }

        [Theory]
        [InlineData("vehicle_tracker", "Zaltario.UDMAPI.Vehicle.cs", "Label", "BatchChange batch")]
        [InlineData("zone_monitor", "Zaltario.UDMAPI.Sensor.cs", "Tag", "new CellularCallbackWrapper<T, U, TM, UM>(property)")]
        public void GeneratesEachSampleDefinition(string name, string typeFile, string setProperty, string accessorText)
        {
            // No definitions are given, so the printer uses its default definitions.json, which
            // must contain vehicle_tracker and zone_monitor.
            var (output, folder) = Run(UbigenDirectory, null, name);
            Assert.Contains(typeFile, Files(folder));
            Assert.Contains($"{setProperty}KeyRow.cs", Files(folder));
            Assert.Contains($"{name}Wrapper.cs", Files(folder));
            var accessor = File.ReadAllText(Path.Combine(folder, "output", $"{setProperty}Accessor.cs"));
            Assert.Contains("public bool GetKey(U value, out T key)", accessor);
            Assert.Contains(accessorText, accessor);
            AssertTestCompileSucceeds(output);
        }

        // Uses/Sets with other long names and Sets/Sets clashes take the long names; one property
        // listed in Uses and Sets under one long name keeps its short one.
        [Theory]
        [InlineData("""
            [{ "Name": "naming", "Cellular": false, "Types": [],
               "Uses": [{ "ShortCodeName": "Name", "LongCodeName": "VehicleName", "FullProperty": "v::name", "KeyTypes": [<int>], "ValueType": <int> },
                        { "ShortCodeName": "Size", "LongCodeName": "CellSize", "FullProperty": "c::size", "KeyTypes": [<int>], "ValueType": <int> }],
               "Sets": [{ "ShortCodeName": "Name", "LongCodeName": "DepotName", "FullProperty": "d::name", "KeyTypes": [<int>], "ValueType": <int> },
                        { "ShortCodeName": "Size", "LongCodeName": "CellSize", "FullProperty": "c::size", "KeyTypes": [<int>], "ValueType": <int> },
                        { "ShortCodeName": "Zone", "LongCodeName": "CellZone", "FullProperty": "c::zone", "KeyTypes": [<int>], "ValueType": <int> },
                        { "ShortCodeName": "Zone", "LongCodeName": "SiteZone", "FullProperty": "s::zone", "KeyTypes": [<int>], "ValueType": <int> }] }]
            """, "naming", "CellZone,DepotName,SiteZone,Size,VehicleName")]
        public void PropertiesSharingAShortNameGetTheirLongNames(string definitions, string name, string accessors)
        {
            // Each <int> placeholder becomes a full Int type object, which keeps the InlineData
            // text short.
            definitions = definitions.Replace("<int>", """{ "CodeName": "Int", "CodeNamespace": "", "UdmType": "Int", "SystemType": "Int" }""");
            var (_, folder) = Run(UbigenDirectory, definitions, name);
            // Traced on the data: Name is VehicleName in Uses and DepotName in Sets, so both keep
            // their long names; the two Zone sets clash, giving CellZone and SiteZone; Size is
            // c::size under CellSize in both lists, so it stays Size. Sorted, this gives CellZone,
            // DepotName, SiteZone, Size, VehicleName.
            Assert.Equal(accessors.Split(',').Select(x => x + "Accessor.cs"), Files(folder, "*Accessor.cs"));
        }

        /// The printer prints nothing for a name it does not know.
        [Fact]
        public void BadPrinterOutputEndsInAnErrorAndWritesNothing()
        {
            var (output, folder) = Run(UbigenDirectory, null, "no_such_definition");
            // The expected text must match ubigen's message character for character.
            Assert.Contains("error parsing exernal definition", output);
            // Since no output folder exists, ubigen stopped before writing any file.
            Assert.False(Directory.Exists(Path.Combine(folder, "output")));
        }
    }
}
