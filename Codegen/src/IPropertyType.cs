using Newtonsoft.Json;

namespace Codegen
{
    /// <summary>
    /// A key or value type of a property. The converter on the interface builds the concrete type
    /// wherever one is read from the definition JSON, list items included.
    /// </summary>
    [JsonConverter(typeof(PropertyDetailsConverter))]
    internal interface IPropertyType
    {
        string? CodeName { get; }
        string? CodeNamespace { get; }
        string? UdmType { get; }
        string? SystemType { get; }
        bool IsObject { get; }
    }
}
