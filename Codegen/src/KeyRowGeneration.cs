/*
 * Produces the generated C# source for one property's key row as a Roslyn compilation unit built
 * from PropertyDetails. GenerateKeyRow is the only public entry point: it asks the private
 * builders for the data struct and the marshaller struct, and places each struct in its own
 * namespace. Every builder walks KeyTypes in order and pairs the i-th key type with the i-th entry
 * of GetFieldNames. That pairing keeps the member declarations, the Keys and ToKeyList lists, and
 * the binary write and read order aligned. Many generated members are parsed from interpolated
 * strings rather than built node by node.
 */
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using System.Text;
using static Microsoft.CodeAnalysis.CSharp.SyntaxFactory;

namespace Codegen
{
    /// <summary>
    /// Builds Roslyn syntax for one property's key row: a public struct in the given namespace plus
    /// an internal marshaller struct of the same name under TalreLio.
    /// </summary>
    static class KeyRowGeneration
    {
        /// <summary>
        /// The two usings cover BinaryWriter, BinaryReader and the List types, which the generated
        /// bodies name without qualification.
        /// </summary>
        public static SyntaxNode GenerateKeyRow(NameSyntax parentNamespace, PropertyDetails propertyDetails)
        {
            CompilationUnitSyntax compilationUnit = CompilationUnit();
            compilationUnit = compilationUnit.AddUsings(
                [UsingDirective(ParseName("System.IO")), UsingDirective(ParseName("System.Collections.Generic"))]
                );

            NamespaceDeclarationSyntax runtimeNamespace = NamespaceDeclaration(parentNamespace);
            StructDeclarationSyntax keyRow = GenerateKeyRowStruct(propertyDetails);
            runtimeNamespace = runtimeNamespace.AddMembers(keyRow);

            // The marshaller namespace prefixes the parent, so for parent A.B the marshaller lands
            // in TalreLio.A.B.
            NamespaceDeclarationSyntax marshallerNamespace = NamespaceDeclaration(ParseName("TalreLio." + parentNamespace));
            StructDeclarationSyntax marshalling = GenerateMarshallingStruct(parentNamespace, propertyDetails);
            marshallerNamespace = marshallerNamespace.AddMembers(marshalling);

            compilationUnit = compilationUnit.AddMembers(runtimeNamespace);
            compilationUnit = compilationUnit.AddMembers(marshallerNamespace);
            // Reformats the whole tree with four-space indentation and CRLF line endings, so
            // string-parsed fragments are laid out the same as factory-built nodes.
            return compilationUnit.NormalizeWhitespace("    ", "\r\n");
        }

        private static StructDeclarationSyntax GenerateKeyRowStruct(PropertyDetails propertyDetails)
        {
            // IKeyRow is referenced unqualified, so the generated file relies on it resolving from
            // the parent namespace or the added usings.
            StructDeclarationSyntax structDeclaration = StructDeclaration(propertyDetails.GetKeyRowName() ?? "").AddModifiers(Token(SyntaxKind.PublicKeyword));
            structDeclaration = structDeclaration.AddBaseListTypes(SimpleBaseType(ParseTypeName("IKeyRow")));
            // Field names are indexed in step with KeyTypes, so GetFieldNames must yield a name
            // for each key type.
            var keyFieldNames = propertyDetails.GetFieldNames();
            int keyIdx = 0;
            foreach (var key in propertyDetails.KeyTypes)
            {
                // Each key becomes a public auto-property with get and set, typed by the key's
                // fully qualified name; the ! only silences the nullable warning.
                structDeclaration = structDeclaration.AddMembers(GenerateKeyMember(key, keyFieldNames[keyIdx++]!));
            }
            structDeclaration = structDeclaration.AddMembers(GenerateKeysGetter(propertyDetails));
            structDeclaration = structDeclaration.AddMembers(GenerateToKeyListMethod(propertyDetails));

            return structDeclaration;
        }

        private static PropertyDeclarationSyntax GenerateKeyMember(IPropertyType propertyType, string name)
        {
            return PropertyDeclaration(ParseTypeName(Utils.GetFullyQualifiedName(propertyType) ?? ""), name ?? "")
                    .AddModifiers(Token(SyntaxKind.PublicKeyword))
                    .AddAccessorListAccessors(
                        AccessorDeclaration(SyntaxKind.GetAccessorDeclaration).WithSemicolonToken(Token(SyntaxKind.SemicolonToken)),
                        AccessorDeclaration(SyntaxKind.SetAccessorDeclaration).WithSemicolonToken(Token(SyntaxKind.SemicolonToken))
                    );
        }

        /// <summary>
        /// Keys boxes the key properties into a fresh List&lt;object&gt; in KeyTypes order; for
        /// fields A and B the body is return new List&lt;object&gt;(){A,B};, and with no keys it
        /// returns an empty list.
        /// </summary>
        private static PropertyDeclarationSyntax GenerateKeysGetter(PropertyDetails propertyDetails)
        {
            List<string> keyStrings = new();

            var keyFieldNames = propertyDetails.GetFieldNames();
            int keyIdx = 0;
            foreach (var key in propertyDetails.KeyTypes)
            {
                keyStrings.Add(keyFieldNames[keyIdx++] ?? "");
            }
            // The doubled brace in the interpolated string yields one literal brace, which opens
            // the collection initializer.
            StatementSyntax returnStatement = ParseStatement($"return new List<object>(){{" + string.Join(',', keyStrings) + "};");
            return PropertyDeclaration(ParseTypeName("IEnumerable<object>"), "Keys")
                .AddModifiers(Token(SyntaxKind.PublicKeyword))
                .AddAccessorListAccessors(
                    AccessorDeclaration(SyntaxKind.GetAccessorDeclaration, Block(List([returnStatement])))
                );
        }

        /// <summary>
        /// ToKeyList renders each key as a string expression from GetPrintStatement, in the same
        /// order as Keys.
        /// </summary>
        private static MethodDeclarationSyntax GenerateToKeyListMethod(PropertyDetails propertyDetails)
        {
            List<string> keyStrings = new();

            var keyFieldNames = propertyDetails.GetFieldNames();
            int keyIdx = 0;
            foreach (var key in propertyDetails.KeyTypes)
            {
                keyStrings.Add(GetPrintStatement(key, keyFieldNames[keyIdx++] ?? ""));
            }
            StatementSyntax returnStatement = ParseStatement($"return new List<string>(){{" + string.Join(',', keyStrings) + "};");

            return MethodDeclaration(ParseTypeName("List<string>"), "ToKeyList")
                .AddModifiers(Token(SyntaxKind.PublicKeyword))
                .WithBody(Block(returnStatement));
        }

        /// <summary>
        /// Returns source text, not a value. An object key named Owner becomes Owner.Id + ":" +
        /// Owner.DynamicType, so it prints as its Id and dynamic type joined by a colon. Any other
        /// key becomes Owner.ToString().
        /// </summary>
        private static string GetPrintStatement(IPropertyType propertyType, string keyName)
        {
            if (propertyType.IsObject)
                return keyName + ".Id + \":\" + " + keyName + ".DynamicType";
            return keyName + ".ToString()";
        }

        /// <summary>
        /// The global:: qualification is needed because inside TalreLio.A.B the bare key row name
        /// would resolve to this same-named marshaller struct instead of the key row.
        /// </summary>
        private static StructDeclarationSyntax GenerateMarshallingStruct(NameSyntax parentNamespace, PropertyDetails propertyDetails)
        {
            StructDeclarationSyntax structDeclaration = StructDeclaration(propertyDetails.GetKeyRowName() ?? "")
                .AddModifiers(Token(SyntaxKind.InternalKeyword))
                .AddBaseListTypes(SimpleBaseType(ParseTypeName("global::Zaltario.UBase.IMarshaller<global::" + parentNamespace.ToFullString() + "." + propertyDetails.GetKeyRowName() + ">")));
            var marshallMethods = GenerateMarshallMethods(parentNamespace, propertyDetails);
            // The Marshall overloads are added before the Unmarshall overloads, which fixes the
            // member order in the output.
            StructDeclarationSyntax res = structDeclaration.AddMembers(marshallMethods);
            marshallMethods = GenerateUnmarshallMethods(parentNamespace, propertyDetails);
            return res.AddMembers(marshallMethods);
        }

        private static MethodDeclarationSyntax[] GenerateMarshallMethods(NameSyntax parentNamespace, PropertyDetails propertyDetails)
        {
            // The by-value overload only forwards to the ref overload, so all writing logic lives
            // in one body.
            MethodDeclarationSyntax sync_method = MethodDeclaration(PredefinedType(Token(SyntaxKind.VoidKeyword)), "Marshall")
                .AddModifiers(Token(SyntaxKind.PublicKeyword))
                .AddParameterListParameters(
                    Parameter(Identifier("sink")).WithType(ParseTypeName("BinaryWriter")),
                    Parameter(Identifier("value")).WithType(ParseTypeName("global::" + parentNamespace.ToFullString() + "." + propertyDetails.GetKeyRowName())))
                .WithBody(Block(ParseStatement("Marshall(sink, ref value);")));

            // Unlike the reader below, keyIdx here starts at 0 and indexes fieldNames directly.
            int keyIdx = 0;
            var fieldNames = propertyDetails.GetFieldNames();
            List<StatementSyntax> statements = new();
            foreach (var key in propertyDetails.KeyTypes)
            {
                // Each key is written by the marshaller struct named after its type under
                // TalreLio, in KeyTypes order; the reader must use that same order.
                statements.Add(ParseStatement($"new TalreLio.{Utils.GetFullyQualifiedName(key)}().Marshall(sink, value.{fieldNames[keyIdx++]});"));
            }
            // The ref overload writes each key in turn. For key type X.Y and field Id it emits new
            // TalreLio.X.Y().Marshall(sink, value.Id);.
            MethodDeclarationSyntax marshall = MethodDeclaration(PredefinedType(Token(SyntaxKind.VoidKeyword)), "Marshall")
                .AddModifiers(Token(SyntaxKind.PublicKeyword))
                .AddParameterListParameters(
                    Parameter(Identifier("sink")).WithType(ParseTypeName("BinaryWriter")),
                    Parameter(Identifier("value")).AddModifiers(Token(SyntaxKind.RefKeyword)).WithType(ParseTypeName("global::" + parentNamespace.ToFullString() + "." + propertyDetails.GetKeyRowName())))
                .WithBody(Block(statements));

            return [ sync_method, marshall ];
        }

        private static MethodDeclarationSyntax[] GenerateUnmarshallMethods(NameSyntax parentNamespace, PropertyDetails propertyDetails)
        {
            // The out overload assigns from the row-returning overload, mirroring how the by-value
            // Marshall forwards to the ref one.
            MethodDeclarationSyntax sync_method = MethodDeclaration(PredefinedType(Token(SyntaxKind.VoidKeyword)), "Unmarshall")
                .AddModifiers(Token(SyntaxKind.PublicKeyword))
                .AddParameterListParameters(
                    Parameter(Identifier("source")).WithType(ParseTypeName("BinaryReader")),
                    Parameter(Identifier("value")).AddModifiers(Token(SyntaxKind.OutKeyword)).WithType(ParseTypeName("global::" + parentNamespace.ToFullString() + "." + propertyDetails.GetKeyRowName())))
                .WithBody(Block(ParseStatement("value = Unmarshall(source);")));

            // keyIdx is 1-based so the locals are named key1, key2 and so on, while fieldNames is
            // read at keyIdx - 1 to stay aligned with KeyTypes.
            int keyIdx = 1;
            List<StatementSyntax> statements = new();
            List<string> parameters = new();
            var fieldNames = propertyDetails.GetFieldNames();
            foreach (var key in propertyDetails.KeyTypes)
            {
                // Each key is read into an out variable declaration, in the same order the ref
                // Marshall wrote it; reordering either loop would misread the stream.
                statements.Add(ParseStatement($"new TalreLio.{Utils.GetFullyQualifiedName(key)}().Unmarshall(source, out global::{Utils.GetFullyQualifiedName(key)} key{keyIdx});"));
                parameters.Add($"{fieldNames[keyIdx - 1]} = key{keyIdx}");
                keyIdx++;
            }
            // Builds an object initializer from the locals. For fields A and B the result is
            // return new global::P.Name(){A = key1,B = key2};, and with no keys it returns a
            // default row.
            StringBuilder sb = new StringBuilder("return new global::" + parentNamespace.ToFullString() + "." + propertyDetails.GetKeyRowName() + "(){");
            sb.AppendJoin(',', parameters);
            sb.Append("};");
            statements.Add(ParseStatement(sb.ToString()));
            // This overload returns the row instead of taking an out parameter, and it holds all
            // the reading statements.
            MethodDeclarationSyntax async_method = MethodDeclaration(ParseTypeName("global::" + parentNamespace.ToFullString() + "." + propertyDetails.GetKeyRowName()), "Unmarshall")
                .AddModifiers(Token(SyntaxKind.PublicKeyword))
                .AddParameterListParameters(Parameter(Identifier("source")).WithType(ParseTypeName("BinaryReader")))
                .WithBody(Block(statements));

            return [ sync_method, async_method];
        }
    }
}
