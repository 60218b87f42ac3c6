/*
 * Holds one used or set property as read from the definition JSON and derives the names the
 * generator uses for it. The code name switches to the long name when Main marks the property
 * ambiguous, and it also yields the key row name and one field name per key type. Equality and
 * hashing use the short name, long name and full property text, which lets GenerateSyntax merge a
 * use and a set of the same property into one accessor.
 */
namespace Codegen;

using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

class PropertyDetails
{
    public string ShortCodeName { get; set; }
    public string LongCodeName { get; set; }
    public bool AmbiguousName { get; set; }
    public string FullProperty { get; set; }
    public List<IPropertyType> KeyTypes { get; set; }
    public IPropertyType ValueType { get; set; }
    public bool Injective { get; set; }

    private List<string> FieldNamesMemo;

    /// <summary>
    /// The list is built once and cached, so KeyTypes must be complete before the first call. Names
    /// used once stay as they are, and repeated names get a 1-based counter in order: key types
    /// Int, String, Int yield Int, String, Int2 after becoming Int1, String, Int2.
    /// </summary>
    public List<string> GetFieldNames()
    {
        // caching
        if (FieldNamesMemo == null)
        {
            FieldNamesMemo = new List<string>();

            // see how often each code name is used
            Dictionary<string, uint> hits = new Dictionary<string, uint>();
            Dictionary<string, uint> hits_index = new Dictionary<string, uint>();

            foreach (var keyType in KeyTypes)
            {
                var codeName = keyType.CodeName;
                if (hits.ContainsKey(codeName))
                {
                    hits[codeName] += 1;
                }
                else
                {
                    hits[codeName] = 1;
                    hits_index[codeName] = 1;
                }
            }

            // use the index of a given code name instead of the single number if a name
            // occurs multiple times
            foreach (var keyType in KeyTypes)
            {
                var codeName = keyType.CodeName;
                if (hits[codeName] == 1)
                {
                     FieldNamesMemo.Add(codeName);
                }
                else
                {
                    FieldNamesMemo.Add($"{codeName}{hits_index[codeName]}");
                    hits_index[codeName] += 1;
                }
            }
        }

        return FieldNamesMemo;
    }

    public string GetCodeName()
    {
        return AmbiguousName ? LongCodeName : ShortCodeName;
    }

    public string GetKeyRowName()
    {
        return GetCodeName() + "KeyRow";
    }

    // equality overrides
    public override bool Equals(object obj)
    {
        if (obj is not PropertyDetails)
        {
            return false;
        }

        return ShortCodeName == ((PropertyDetails)obj).ShortCodeName &&
               LongCodeName == ((PropertyDetails)obj).LongCodeName &&
               FullProperty == ((PropertyDetails)obj).FullProperty;
    }

    public override int GetHashCode()
    {
        return ShortCodeName.GetHashCode() + LongCodeName.GetHashCode() + FullProperty.GetHashCode();
    }
}
