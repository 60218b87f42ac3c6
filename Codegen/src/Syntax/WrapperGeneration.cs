using ExtensionMethods;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using static Microsoft.CodeAnalysis.CSharp.SyntaxFactory;

namespace Codegen.Syntax
{
    /// <summary>
    /// Builds the outer class of an external definition: one accessor per property, disposed
    /// together.
    /// </summary>
    internal static class WrapperGeneration
    {
        /// <summary>
        /// A property in both Uses and Sets has one accessor, as in the accessor files. The class
        /// name is the definition name in Pascal case, so it is an identifier.
        /// </summary>
        public static SyntaxNode GenerateWrapper(NameSyntax parentNamespace, ExternalDefinition externalDefinition)
        {
            var codeNames = externalDefinition.Uses.Concat(externalDefinition.Sets)
                .Distinct()
                .Select(x => x.GetCodeName())
                .ToList();

            var source = new System.Text.StringBuilder();
            foreach (var codeName in codeNames)
            {
                source.Append($"public {codeName}Accessor {codeName} {{ get; }} = new {codeName}Accessor();\n");
            }
            source.Append("public void Dispose()\n{\n");
            foreach (var codeName in codeNames)
            {
                source.Append($"    {codeName}.Dispose();\n");
            }
            source.Append("}");

            var classDeclaration = ClassDeclaration(externalDefinition.Name.ToPascalCase() + "Wrapper")
                .AddModifiers(Token(SyntaxKind.PublicKeyword))
                .AddBaseListTypes(SimpleBaseType(ParseTypeName("System.IDisposable")))
                .AddMembers(Utils.ParseMembers(source.ToString()).ToArray());

            var compilationUnit = CompilationUnit()
                .AddMembers(NamespaceDeclaration(parentNamespace).AddMembers(classDeclaration));
            return compilationUnit.NormalizeWhitespace();
        }
    }
}
