namespace Codegen
{
    /// <summary>
    /// A type the definition declares itself: an object handle generated with its marshaller.
    /// </summary>
    internal struct UserDefinedPropertyType : IPropertyType
    {
        public string? CodeName { get; private set; }
        public string? CodeNamespace { get; private set; }
        public string? UdmType { get; private set; }
        public string? SystemType { get; private set; }
        public bool IsObject => true;

        public UserDefinedPropertyType(string? codeName, string? codeNamespace, string? udmType, string? systemType)
        {
            this.CodeName = codeName;
            this.CodeNamespace = codeNamespace;
            this.UdmType = udmType;
            this.SystemType = systemType;
        }
    }
}
