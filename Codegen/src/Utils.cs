using Microsoft.CodeAnalysis.CSharp.Syntax;
using static Microsoft.CodeAnalysis.CSharp.SyntaxFactory;

namespace Codegen
{
    internal static class Utils
    {
        /// <summary>
        /// The namespace and code name joined, without "global::": System.Int32, Zaltario.UDMAPI.Vehicle.
        /// </summary>
        public static string GetFullyQualifiedName(IPropertyType propertyType)
        {
            if (string.IsNullOrEmpty(propertyType.CodeNamespace))
                return propertyType.CodeName ?? "";
            return propertyType.CodeNamespace + "." + propertyType.CodeName;
        }

        /// <summary>
        /// The file stem of a generated type: its fully qualified name, so types of the same name in
        /// two namespaces get two files.
        /// </summary>
        public static string GetFileName(IPropertyType propertyType)
        {
            return GetFullyQualifiedName(propertyType);
        }

        /// <summary>
        /// Parses member declarations written as the text of a class body, in order.
        /// </summary>
        public static IEnumerable<MemberDeclarationSyntax> ParseMembers(string source)
        {
            var unit = ParseCompilationUnit("class Members {\n" + source + "\n}");
            return ((TypeDeclarationSyntax)unit.Members[0]).Members;
        }
    }
}
