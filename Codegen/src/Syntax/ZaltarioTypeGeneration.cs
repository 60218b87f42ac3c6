/*
 * Generates one compilation unit for a user-defined type, holding two structs of the same name:
 * the object handle in the type's namespace and its marshaller in that namespace prefixed with
 * "TalreLio.". Member bodies are written as C# text, parsed by Utils.ParseMembers and attached to
 * Roslyn struct declarations. The handle, its ancestor conversions and the marshaller share
 * Cookie. Constructing a handle with that cookie keeps the given id and dynamic type, while any
 * other cookie gives a nil id and an empty symbol.
 */
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using static Microsoft.CodeAnalysis.CSharp.SyntaxFactory;

namespace Codegen.Syntax
{
    /// <summary>
    /// Builds a user-defined type of the definition: an object handle struct (an Id with a static
    /// and a dynamic type symbol) plus its marshaller of the same name under TalreLio.
    /// </summary>
    internal static class ZaltarioTypeGeneration
    {
        // The handle constructors take a given id and type only with this cookie.
        private const string Cookie = "53766315";

        /// <summary>
        /// The type goes in its own namespace, since every key row and accessor names it by its
        /// fully qualified name; the marshaller goes in "TalreLio." + that namespace.
        /// </summary>
        public static SyntaxNode GenerateUdlType(NameSyntax parentNamespace, TypeDetails typeDetail)
        {
            var type = typeDetail.Type;
            // A null or empty CodeNamespace puts the handle in the caller's namespace.
            NameSyntax typeNamespace = string.IsNullOrEmpty(type.CodeNamespace) ? parentNamespace : ParseName(type.CodeNamespace);

            CompilationUnitSyntax compilationUnit = CompilationUnit();
            // The marshaller members name BinaryWriter and BinaryReader unqualified, so the unit
            // needs this using.
            compilationUnit = compilationUnit.AddUsings(UsingDirective(ParseName("System.IO")));

            NamespaceDeclarationSyntax runtimeNamespace = NamespaceDeclaration(typeNamespace)
                .AddMembers(GenerateHandleStruct(typeDetail));
            // The namespace's dotted text is prefixed, so Zaltario.UDMAPI becomes
            // TalreLio.Zaltario.UDMAPI.
            NamespaceDeclarationSyntax marshallerNamespace = NamespaceDeclaration(ParseName("TalreLio." + typeNamespace))
                .AddMembers(GenerateMarshallingStruct(type));

            compilationUnit = compilationUnit.AddMembers(runtimeNamespace, marshallerNamespace);
            // Output is formatted with four-space indents and CRLF line ends, so a given
            // definition always produces the same file text.
            return compilationUnit.NormalizeWhitespace("    ", "\r\n");
        }

        private static StructDeclarationSyntax GenerateHandleStruct(TypeDetails typeDetail)
        {
            var name = typeDetail.Type.CodeName ?? "";
            // Each base interface is implemented by the members from GetHandleMembers: IObject by
            // Id, StaticType, DynamicType and Narrow; IComparable and IEquatable by CompareTo and
            // Equals; IFormattable by the two-argument ToString.
            return StructDeclaration(name)
                .AddModifiers(Token(SyntaxKind.PublicKeyword))
                .AddBaseListTypes(
                    SimpleBaseType(ParseTypeName("global::Zaltario.UBase.IObject")),
                    SimpleBaseType(ParseTypeName($"global::System.IComparable<{name}>")),
                    SimpleBaseType(ParseTypeName($"global::System.IEquatable<{name}>")),
                    SimpleBaseType(ParseTypeName("global::System.IFormattable")))
                .AddMembers(Utils.ParseMembers(GetHandleMembers(typeDetail)).ToArray());
        }

        private static string GetHandleMembers(TypeDetails typeDetail)
        {
            // SymbolDisplay.FormatLiteral with quoting on turns the model name into a quoted,
            // escaped C# string literal, so it can be pasted into the generated static
            // constructor.
            var type = typeDetail.Type;
            var name = type.CodeName;
            // The static type is the type's name in the model, as the platform's inheritance table
            // knows it.
            var staticType = SymbolDisplay.FormatLiteral(type.UdmType ?? "", true);

            // In this verbatim interpolated string, doubled braces emit single braces and doubled
            // quotes emit one quote. Ordering compares DynamicType first, then Id, and ==, != and
            // Equals all go through CompareTo, so the same id under two dynamic types counts as
            // unequal. DynamicType falls back to static_type while dynamic_type is nil. Narrow
            // takes the other object's id only when that object's dynamic type inherits this
            // static type; otherwise the handle becomes nil.
            return $@"private global::Zaltario.UBase.Symbol dynamic_type;
private static global::Zaltario.UBase.Symbol static_type;
private global::Zaltario.UBase.Id id;
public static bool operator ==({name} x, {name} y) {{ return x.CompareTo(y) == 0; }}
public static bool operator !=({name} x, {name} y) {{ return x.CompareTo(y) != 0; }}
public static bool operator <({name} x, {name} y) {{ return x.CompareTo(y) < 0; }}
public static bool operator >({name} x, {name} y) {{ return x.CompareTo(y) > 0; }}
public static implicit operator global::Zaltario.UBase.UObject({name} x)
{{
    return new global::Zaltario.UBase.UObject(x.Id, x.DynamicType, {Cookie});
}}
{GetAncestorConversions(typeDetail)}
static {name}()
{{
    static_type = new global::Zaltario.UBase.Symbol({staticType});
}}
public {name}(global::Zaltario.UBase.Id other_id, global::Zaltario.UBase.Symbol other_type, uint cookie)
{{
    if (cookie == {Cookie})
    {{
        id = other_id;
        dynamic_type = other_type;
    }}
    else
    {{
        id = new global::Zaltario.UBase.Id();
        dynamic_type = new global::Zaltario.UBase.Symbol();
    }}
}}
public {name}(bool unique)
{{
    if (unique)
    {{
        id = new global::Zaltario.UBase.Id(true);
        dynamic_type = static_type;
    }}
    else
    {{
        id = new global::Zaltario.UBase.Id(false);
        dynamic_type = new global::Zaltario.UBase.Symbol();
    }}
}}
public global::Zaltario.UBase.Symbol StaticType {{ get {{ return static_type; }} }}
public global::Zaltario.UBase.Symbol DynamicType
{{
    get
    {{
        if (dynamic_type.IsNil) return static_type;
        return dynamic_type;
    }}
}}
public global::Zaltario.UBase.Id Id {{ get {{ return id; }} }}
public void Narrow(global::Zaltario.UBase.IObject other)
{{
    if (global::Zaltario.UBase.Inheritance.Inherits(other.DynamicType, this.StaticType))
    {{
        id = other.Id;
        dynamic_type = other.DynamicType;
    }}
    else
    {{
        id = new global::Zaltario.UBase.Id();
        dynamic_type = new global::Zaltario.UBase.Symbol();
    }}
}}
public void Unique()
{{
    id.Unique();
    dynamic_type = static_type;
}}
public bool Nil()
{{
    return id.IsNil();
}}
public override string ToString()
{{
    return ""["" + DynamicType.ToString() + "":"" + Id.ToString() + ""]"";
}}
public string ToString(string format, global::System.IFormatProvider provider)
{{
    return ToString();
}}
public override bool Equals(object obj)
{{
    return obj is {name} other && Equals(other);
}}
public override int GetHashCode()
{{
    return DynamicType.GetHashCode() ^ Id.GetHashCode();
}}
public int CompareTo({name} other)
{{
    if (DynamicType != other.DynamicType) return (DynamicType < other.DynamicType) ? -1 : 1;
    if (Id != other.Id) return (Id < other.Id) ? -1 : 1;
    return 0;
}}
public bool Equals({name} other)
{{
    return CompareTo(other) == 0;
}}";
        }

        /// <summary>
        /// One implicit conversion per object ancestor ("args"), keeping the dynamic type. UObject
        /// has its own above, and a type is not its own ancestor.
        /// </summary>
        private static string GetAncestorConversions(TypeDetails typeDetail)
        {
            // Types are compared by fully qualified name, so an ancestor entry naming the type
            // itself is dropped.
            var self = Utils.GetFullyQualifiedName(typeDetail.Type);
            // A null Ancestors list counts as empty. Null entries and entries whose IsObject is
            // false are skipped. Distinct keeps duplicated names from producing two identical
            // operators, which would not compile; for example, [UObject, Vehicle, Vehicle] yields
            // one conversion, to Vehicle.
            var ancestors = (typeDetail.Ancestors ?? [])
                .Where(x => x != null && x.IsObject)
                .Select(Utils.GetFullyQualifiedName)
                .Where(x => x != self && x != "Zaltario.UBase.UObject")
                .Distinct();

            // Each conversion builds the ancestor through its cookie constructor, so the result
            // carries this handle's Id and DynamicType. The trailing newline keeps the
            // concatenated operators as separate members.
            return string.Concat(ancestors.Select(ancestor => $@"public static implicit operator global::{ancestor}({typeDetail.Type.CodeName} x)
{{
    return new global::{ancestor}(x.Id, x.DynamicType, {Cookie});
}}
"));
        }

        private static StructDeclarationSyntax GenerateMarshallingStruct(IPropertyType type)
        {
            // The global:: prefix makes names resolve from the root; inside a TalreLio namespace,
            // a bare Zaltario could otherwise bind to TalreLio.Zaltario.
            var fullName = "global::" + Utils.GetFullyQualifiedName(type);
            // Wire form: the Id, then the dynamic type symbol; the reader takes them in that order.
            var members = $@"public void Marshall(BinaryWriter sink, {fullName} value)
{{
    this.Marshall(sink, ref value);
}}
public void Marshall(BinaryWriter sink, ref {fullName} value)
{{
    new global::TalreLio.Zaltario.UBase.Id().Marshall(sink, value.Id);
    new global::TalreLio.Zaltario.UBase.Symbol().Marshall(sink, value.DynamicType);
}}
public void Unmarshall(BinaryReader source, out {fullName} value)
{{
    value = this.Unmarshall(source);
}}
public {fullName} Unmarshall(BinaryReader source)
{{
    new global::TalreLio.Zaltario.UBase.Id().Unmarshall(source, out global::Zaltario.UBase.Id cId);
    new global::TalreLio.Zaltario.UBase.Symbol().Unmarshall(source, out global::Zaltario.UBase.Symbol cDynamicType);
    return new {fullName}(cId, cDynamicType, {Cookie});
}}";

            // The by-value Marshall forwards to the ref overload, and the out Unmarshall forwards
            // to the returning one. Unmarshall passes Cookie, so the id and dynamic type read from
            // the stream are kept.
            return StructDeclaration(type.CodeName ?? "")
                .AddModifiers(Token(SyntaxKind.PublicKeyword))
                .AddBaseListTypes(SimpleBaseType(ParseTypeName($"global::Zaltario.UBase.IMarshaller<{fullName}>")))
                .AddMembers(Utils.ParseMembers(members).ToArray());
        }
    }
}
