using System;
using System.IO;

namespace Zaltario.UBase
{
    /// <summary>
    /// Stateless wrapper: every call builds a new ContainerMarshaller, so an instance holds no data
    /// between calls.
    /// </summary>
    public struct MultisetMarshaller<TValue, TValueMarshaller> : IMarshaller<Multiset<TValue>>
        where TValue : IComparable<TValue>
        where TValueMarshaller : IMarshaller<TValue>, new()
    {
        /// <summary>
        /// Marshalls a multiset to the stream.
        /// </summary>
        /// <param name="sink">the stream to which to write</param>
        /// <param name="value">the multiset to marshall</param>
        public
        void Marshall(BinaryWriter sink, Multiset<TValue> value)
        {
            new ContainerMarshaller<Multiset<TValue>, TValue, TValueMarshaller>().Marshall(sink, ref value);
        }

        /// <summary>
        /// Marshalls a multiset to the stream.
        /// </summary>
        /// <param name="sink">the stream to which to write</param>
        /// <param name="value">the multiset to marshall</param>
        public
        void Marshall(BinaryWriter sink, ref Multiset<TValue> value)
        {
            new ContainerMarshaller<Multiset<TValue>, TValue, TValueMarshaller>().Marshall(sink, ref value);
        }

        /// <summary>
        /// Unmarshalls a multiset from the stream.
        /// </summary>
        /// <param name="source">the stream from which to read</param>
        public
        void Unmarshall(BinaryReader source, out Multiset<TValue> value)
        {
            // The empty multiset must exist before reading, because ContainerMarshaller fills the
            // container it is handed by ref.
            value = new Multiset<TValue>(new BaseComparer<TValue>());
            new ContainerMarshaller<Multiset<TValue>, TValue, TValueMarshaller>().Unmarshall(source, ref value);
        }

        /// <summary>
        /// Unmarshalls a multiset from the stream.
        /// </summary>
        /// <param name="source">the stream from which to read</param>
        public
        Multiset<TValue> Unmarshall(BinaryReader source)
        {
            // The comparer is always BaseComparer here, whatever comparer the multiset had when it
            // was written.
            var result = new Multiset<TValue>(new BaseComparer<TValue>());
            new ContainerMarshaller<Multiset<TValue>, TValue, TValueMarshaller>().Unmarshall(source, ref result);
            return result;
        }
    }
}
