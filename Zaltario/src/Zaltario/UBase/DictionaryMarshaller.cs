/*
 * The key and value marshallers are made fresh in each call through their new() constraint. The
 * by-value overloads forward to the ref and out ones, so both IMarshaller shapes write and read
 * one format.
 */
using System.Collections.Generic;
using System.IO;

namespace Zaltario.UBase
{
    /// <summary>
    /// Marshals a dictionary as TalreLio's SortedDictionary marshaller does: '[', the pair count as
    /// a uint, each key then its value, ']'.
    /// </summary>
    public struct DictionaryMarshaller<TKey, TKeyMarshaller, TValue, TValueMarshaller> : IMarshaller<Dictionary<TKey, TValue>>
        where TKeyMarshaller : IMarshaller<TKey>, new()
        where TValueMarshaller : IMarshaller<TValue>, new()
    {
        public void Marshall(BinaryWriter sink, Dictionary<TKey, TValue> value)
        {
            Marshall(sink, ref value);
        }

        public void Marshall(BinaryWriter sink, ref Dictionary<TKey, TValue> value)
        {
            TKeyMarshaller km = new TKeyMarshaller();
            TValueMarshaller vm = new TValueMarshaller();
            sink.Write('[');
            sink.Write((uint)value.Count);
            // No sorting happens here: pairs go out in the Dictionary's own enumeration order.
            foreach (KeyValuePair<TKey, TValue> kv in value)
            {
                km.Marshall(sink, kv.Key);
                vm.Marshall(sink, kv.Value);
            }
            sink.Write(']');
        }

        public void Unmarshall(BinaryReader source, out Dictionary<TKey, TValue> value)
        {
            TKeyMarshaller km = new TKeyMarshaller();
            TValueMarshaller vm = new TValueMarshaller();
            if (source.ReadChar() != '[')
                throw new IOException(PublicELNEZA.Resources.Messages.ZaltarioUnmarshalling);
            uint count = source.ReadUInt32();
            // The result is built only after the opening marker checks out. A repeated key in the
            // stream makes Add throw ArgumentException.
            value = new Dictionary<TKey, TValue>();
            for (uint i = 0; i < count; ++i)
                value.Add(km.Unmarshall(source), vm.Unmarshall(source));
            // A count that does not match the pairs shows up here as a wrong closing marker, or as
            // an earlier read failure.
            if (source.ReadChar() != ']')
                throw new IOException(PublicELNEZA.Resources.Messages.ZaltarioUnmarshalling);
        }

        public Dictionary<TKey, TValue> Unmarshall(BinaryReader source)
        {
            Dictionary<TKey, TValue> result;
            Unmarshall(source, out result);
            return result;
        }
    }
}
