/*
 * Builds the Roslyn syntax tree for one generated accessor class per property, mixing
 * SyntaxFactory nodes with member text parsed from strings. GenerateAccessor declares the
 * namespace, its T, U, TM and UM aliases, and a public class. Its interfaces and members depend on
 * the getter, setter and cellular flags, on whether the value type is System.Boolean, and on the
 * property's Injective flag. Each private helper returns parsed members that use those aliases and
 * refer to fields declared by other helpers, such as property, callback, getter, reverseGetter and
 * setter. So a helper's output compiles only next to the helper that declares the field it uses.
 */
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using System;
using System.Collections.Generic;
using System.Linq;
using static Microsoft.CodeAnalysis.CSharp.SyntaxFactory;

namespace Codegen
{
    internal static class AccessorGeneration
    {
        public static SyntaxNode GenerateAccessor(
            NameSyntax parentNamespace,
            PropertyDetails propertyDetails,
            bool isGetter,
            bool isSetter,
            bool isCellular)
        {
            // A System.Boolean value type switches the callback interface to
            // IPropertyUpdateCallback, selects the boolean callback manager and leaves out the
            // insert and delete events.
            var isBooleanAccessor = Utils.GetFullyQualifiedName(propertyDetails.ValueType) == "System.Boolean";
            var compilationUnit = CompilationUnit();
            compilationUnit = compilationUnit.AddUsings(UsingDirective(ParseName("System.Collections.Generic")));

            var namespaceDeclaration = NamespaceDeclaration(parentNamespace);
            // T is the key row type and U the value type. TM and UM prefix TalreLio to the parent
            // namespace plus key row name, and to the value type. Every parsed member string below
            // is written against these short aliases.
            var usings = $@"using T = {propertyDetails.GetKeyRowName()};
using U = {Utils.GetFullyQualifiedName(propertyDetails.ValueType)};
using TM = TalreLio.{parentNamespace?.ToString() + "." + propertyDetails.GetKeyRowName()};
using UM = TalreLio.{Utils.GetFullyQualifiedName(propertyDetails.ValueType)};";
            // The alias text is parsed as its own tree and only its using directives are taken, so
            // the aliases are scoped inside the generated namespace rather than the compilation
            // unit.
            namespaceDeclaration = namespaceDeclaration.AddUsings(
                CSharpSyntaxTree.ParseText(usings)
                    .GetRoot()
                    .DescendantNodes()
                    .OfType<UsingDirectiveSyntax>()
                    .ToArray());

            var classDeclaration = ClassDeclaration(propertyDetails.GetCodeName() + "Accessor");
            classDeclaration = classDeclaration.AddModifiers(
                Token(SyntaxKind.PublicKeyword));
            // Getters implement IPropertyGetter plus a callback interface, and receive the event
            // members, the callback field and the getter field.
            if (isGetter)
            {
                BaseTypeSyntax lastInterface;
                if (isBooleanAccessor)
                {
                    lastInterface = SimpleBaseType(ParseTypeName("IPropertyUpdateCallback<T,U>"));
                }
                else
                {
                    lastInterface = SimpleBaseType(ParseTypeName("IPropertyCallback<T,U>"));
                }
                classDeclaration = classDeclaration.AddBaseListTypes(
                    SimpleBaseType(ParseTypeName("IPropertyGetter<T,U>")),
                    lastInterface);
                classDeclaration = classDeclaration.AddMembers(GenerateCallbackMembers(isCellular, isBooleanAccessor).ToArray());
                classDeclaration = classDeclaration.AddMembers(GenerateGetterMembers().ToArray());
            }
            // A reverse value-to-key lookup is emitted only for getters of properties flagged
            // Injective.
            if (isGetter && propertyDetails.Injective)
            {
                classDeclaration = classDeclaration.AddBaseListTypes(
                    SimpleBaseType(ParseTypeName("IPropertyReverseGetter<T,U>")));
                classDeclaration = classDeclaration.AddMembers(GenerateReverseGetterMembers().ToArray());
            }
            if (isSetter)
            {
                classDeclaration = classDeclaration.AddBaseListTypes(
                    SimpleBaseType(ParseTypeName("IPropertySetter<T,U>")));
                classDeclaration = classDeclaration.AddMembers(GenerateSetterMembers().ToArray());
            }
            // Only non-cellular setters get IPropertyBatchSetter. Its methods are added further
            // down, alongside the other methods.
            if (isSetter && !isCellular)
            {
                classDeclaration = classDeclaration.AddBaseListTypes(
                    SimpleBaseType(ParseTypeName("IPropertyBatchSetter<T,U>")));
            }

            // Emits a public static readonly string named property holding FullProperty. It is
            // static because the instance field initializers from the helpers pass property to
            // their constructors, and C# field initializers cannot read instance fields.
            var propertyField = FieldDeclaration(
                default,
                TokenList(
                    Token(SyntaxKind.PublicKeyword),
                    Token(SyntaxKind.StaticKeyword),
                    Token(SyntaxKind.ReadOnlyKeyword)),
                VariableDeclaration(
                    ParseTypeName("string"),
                    SingletonSeparatedList(
                        VariableDeclarator(Identifier("property"))
                        .WithInitializer(EqualsValueClause(
                            LiteralExpression(
                                SyntaxKind.StringLiteralExpression,
                                Literal(propertyDetails.FullProperty)))))));
            classDeclaration = classDeclaration.AddMembers(propertyField);
            classDeclaration = classDeclaration.AddMembers(GeneratePropertyNameMember().ToArray());

            if (isGetter)
            {
                classDeclaration = classDeclaration.AddMembers(GenerateGetterMethods(propertyDetails).ToArray());
            }
            if (isGetter && propertyDetails.Injective)
            {
                classDeclaration = classDeclaration.AddMembers(GenerateReverseGetterMethods().ToArray());
            }
            if (isSetter)
            {
                classDeclaration = classDeclaration.AddMembers(GenerateSetterMethods(propertyDetails).ToArray());
            }
            if (isSetter && !isCellular)
            {
                classDeclaration = classDeclaration.AddMembers(GenerateBatchSetterMethods(propertyDetails).ToArray());
            }
            // Only getters declare the callback field, so only they implement IDisposable. Dispose
            // releases the callback if it is disposable.
            if (isGetter)
            {
                classDeclaration = classDeclaration.AddBaseListTypes(
                    SimpleBaseType(ParseTypeName("System.IDisposable")));
                classDeclaration = classDeclaration.AddMembers(GenerateDisposeMethods().ToArray());
            }

            namespaceDeclaration = namespaceDeclaration
                .AddMembers(classDeclaration);
            compilationUnit = compilationUnit.AddMembers(namespaceDeclaration);

            // Whitespace is normalized so that factory-built nodes and parsed members print with
            // consistent spacing.
            return compilationUnit.NormalizeWhitespace();
        }

        /// <summary>
        /// Each event forwards add and remove to the callback field. The field's initializer is
        /// chosen in order: a cellular property always uses the cellular wrapper, even when its
        /// value is boolean. Otherwise a boolean value uses the boolean manager, which takes only T
        /// and TM, and everything else uses the generic manager.
        /// </summary>
        private static IEnumerable<MemberDeclarationSyntax> GenerateCallbackMembers(bool isCellular, bool isBooleanAccessor)
        {
            var source = new System.Text.StringBuilder();
            if (!isBooleanAccessor)
            {
                source.Append("public event InsertHandler<T,U> insert { add { callback.insert += value; } remove { callback.insert -= value; } }");
                source.Append("public event DeleteHandler<T,U> delete { add { callback.delete += value; } remove { callback.delete -= value; } }");
            }

            source.Append("public event UpdateHandler<T,U> update { add { callback.update += value; } remove { callback.update -= value; } }");
            if (isCellular)
            {
                source.Append(@"private readonly IPropertyCallback<T, U> callback = new CellularCallbackWrapper<T, U, TM, UM>(property);
");
            }
            else if (isBooleanAccessor)
            {
                source.Append(@"private readonly IPropertyCallback<T, U> callback = BooleanPropertyCallbackManager<T, TM>.GetPropertyCallbackManager(property);
");
            }
            else
            {
                source.Append(@"private readonly IPropertyCallback<T, U> callback = PropertyCallbackManager<T, U, TM, UM>.GetPropertyCallbackManager(property);
");
            }

            // The members are appended back to back without separators and parsed together as one
            // block of member text.
            return Utils.ParseMembers(source.ToString());
        }

        private static IEnumerable<MemberDeclarationSyntax> GenerateGetterMembers()
        {
            // The getter field is built from the static property name, as are the reverse getter
            // and setter fields below.
            return Utils.ParseMembers(@"private readonly IPropertyGetter<T, U> getter = new PropertyGetterBase<T, U, TM, UM>(property);");
        }

        private static IEnumerable<MemberDeclarationSyntax> GenerateReverseGetterMembers()
        {
            return Utils.ParseMembers(@"private readonly IPropertyReverseGetter<T, U> reverseGetter = new PropertyReverseGetterBase<T, U, TM, UM>(property);");
        }

        private static IEnumerable<MemberDeclarationSyntax> GenerateSetterMembers()
        {
            return Utils.ParseMembers(@"private readonly IPropertySetter<T, U> setter = new PropertySetterBase<T, U, TM, UM>(property);");
        }

        /// <summary>
        /// Exposes the static property name through an instance property.
        /// </summary>
        private static IEnumerable<MemberDeclarationSyntax> GeneratePropertyNameMember()
        {
            return Utils.ParseMembers(@"public string Property { get { return property; } }");
        }

        /// <summary>
        /// Emits a GetValue overload taking a ready key row and one taking individual keys. The
        /// second builds a key row with an object initializer whose field names match the parameter
        /// names, so both reach the same getter call. OfType keeps only method declarations.
        /// </summary>
        private static IEnumerable<MethodDeclarationSyntax> GenerateGetterMethods(PropertyDetails propertyDetails)
        {
            return Utils.ParseMembers(@$"public bool GetValue(T row, out U value)
{{
    return getter.GetValue(row, out value);
}}
public bool GetValue({GetKeyParametersWithType(propertyDetails)}, out U value)
{{
    var keyRow = new {propertyDetails.GetKeyRowName()}() {{ {GetKeyRowArguments(propertyDetails)} }};
    return getter.GetValue(keyRow, out value);
}}
public List<KeyValuePair<T, U>> GetAllRows()
{{
    return getter.GetAllRows();
}}").OfType<MethodDeclarationSyntax>();
        }

        /// <summary>
        /// Emitted only for injective getters, mapping a value back to its key through
        /// reverseGetter.
        /// </summary>
        private static IEnumerable<MethodDeclarationSyntax> GenerateReverseGetterMethods()
        {
            return Utils.ParseMembers(@$"public bool GetKey(U value, out T key)
{{
    return reverseGetter.GetKey(value, out key);
}}").OfType<MethodDeclarationSyntax>();
        }

        /// <summary>
        /// Each SetValue and DeleteValue comes in a key-row form and an individual-keys form. The
        /// keys form builds the key row the same way as GetValue does.
        /// </summary>
        private static IEnumerable<MethodDeclarationSyntax> GenerateSetterMethods(PropertyDetails propertyDetails)
        {
            return Utils.ParseMembers(@$"public bool SetValue(T row, U value)
{{
    return setter.SetValue(row, value);
}}
public bool SetValue({GetKeyParametersWithType(propertyDetails)}, U value)
{{
    var keyRow = new {propertyDetails.GetKeyRowName()}() {{ {GetKeyRowArguments(propertyDetails)} }};
    return setter.SetValue(keyRow, value);
}}
public bool DeleteValue(T row)
{{
    return setter.DeleteValue(row);
}}
public bool DeleteValue({GetKeyParametersWithType(propertyDetails)})
{{
    var keyRow = new {propertyDetails.GetKeyRowName()}() {{ {GetKeyRowArguments(propertyDetails)} }};
    return setter.DeleteValue(keyRow);
}}").OfType<MethodDeclarationSyntax>();
        }

        /// <summary>
        /// These overloads do not touch the setter field. They hand this accessor, the key row and
        /// the value to the BatchChange, and return whatever Set or Delete reports.
        /// </summary>
        private static IEnumerable<MethodDeclarationSyntax> GenerateBatchSetterMethods(PropertyDetails propertyDetails)
        {
            return Utils.ParseMembers(@$"public bool SetValue(BatchChange batch, T row, U value)
{{
    return batch.Set(this, row, value);
}}
public bool SetValue(BatchChange batch, {GetKeyParametersWithType(propertyDetails)}, U value)
{{
    var keyRow = new {propertyDetails.GetKeyRowName()}() {{ {GetKeyRowArguments(propertyDetails)} }};
    return batch.Set(this, keyRow, value);
}}
public bool DeleteValue(BatchChange batch, T row)
{{
    return batch.Delete(this, row);
}}
public bool DeleteValue(BatchChange batch, {GetKeyParametersWithType(propertyDetails)})
{{
    var keyRow = new {propertyDetails.GetKeyRowName()}() {{ {GetKeyRowArguments(propertyDetails)} }};
    return batch.Delete(this, keyRow);
}}").OfType<MethodDeclarationSyntax>();
        }

        private static IEnumerable<MemberDeclarationSyntax> GenerateDisposeMethods()
        {
            return Utils.ParseMembers(@"public void Dispose()
{
    (callback as System.IDisposable)?.Dispose();
}");
        }

        /// <summary>
        /// The pre-increment makes key names one-based. For example, KeyTypes [System.Int32,
        /// System.String] gives "System.Int32 key1, System.String key2". The counter relies on the
        /// Select being enumerated once, which string.Join does.
        /// </summary>
        private static string GetKeyParametersWithType(PropertyDetails propertyDetails)
        {
            int i = 0;
            var result = propertyDetails.KeyTypes.Select(x => Utils.GetFullyQualifiedName(x) + " key" + (++i).ToString());
            return string.Join(", ", result);
        }

        private static string GetKeyRowArguments(PropertyDetails propertyDetails)
        {
            int i = 0;
            var names = propertyDetails.GetFieldNames();
            // names[i++] reads the current index and then increments it, so the suffix is already
            // one-based. For example, fields Id and Name give "Id = key1, Name = key2", matching
            // the parameter names above. GetFieldNames must return at least as many names as there
            // are KeyTypes.
            var result = propertyDetails.KeyTypes.Select(x => names[i++] + " = key" + i.ToString());
            return string.Join(", ", result);
        }
    }
}
