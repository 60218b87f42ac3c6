/*
 * Pairs a generated type, read from the JSON field return, with its ancestor types from args. Two
 * entries are equal when the type's UdmType and SystemType match.
 */
using Newtonsoft.Json;

namespace Codegen;

internal struct TypeDetails
{
    [JsonProperty("return")] public IPropertyType Type { get; set; }

    [JsonProperty("args")] public List<IPropertyType> Ancestors { get; set; }

    public override bool Equals(object obj)
    {
        if (obj is not TypeDetails)
        {
            return false;
        }

        return Type.UdmType == ((TypeDetails)obj).Type.UdmType && Type.SystemType == ((TypeDetails)obj).Type.SystemType;
    }

    public override int GetHashCode()
    {
        return Type.GetHashCode();
    }
}
