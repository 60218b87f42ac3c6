/*
 * Describes a built-in property type for code generation, fixing its code name, namespace, udm
 * type and object flag at construction; the setters are private, so only the struct itself can
 * change them.
 */
namespace Codegen
{
    internal struct PredefinedPropertyType : IPropertyType
    {
        public string? CodeName { get; private set; }
        public string? CodeNamespace { get; private set; }
        public string? UdmType { get; private set; }
        public string? SystemType { get; private set; }
        public bool IsObject { get; private set; }

        /// <summary>
        /// isObject defaults to false; a true value makes the generated ToKeyList print Id and
        /// DynamicType instead of calling ToString.
        /// </summary>
        public PredefinedPropertyType(string? codeName, string? codeNamespace, string? udmType, bool isObject = false)
        {
            this.CodeName = codeName;
            this.CodeNamespace = codeNamespace;
            this.UdmType = udmType;
            // SystemType takes the udmType argument, since the constructor has no separate
            // parameter for it.
            this.SystemType = udmType;
            this.IsObject = isObject;
        }
    }
}
