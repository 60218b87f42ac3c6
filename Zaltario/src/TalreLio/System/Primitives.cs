/*
 * Binary marshallers implementing IMarshaller<T> for floats, dates, time spans, key/value pairs
 * and generic collections. Each type pairs a Marshall writer with an Unmarshall reader, and the
 * reader must consume exactly the bytes the writer produced. For every type except Single, the
 * value overload of Marshall and the out overload of Unmarshall forward to a sibling, so the
 * format lives in one body per direction. Collection marshallers take item marshaller types under
 * new() constraints and create a fresh instance per call, so they keep no state. Counted
 * collections are framed as '[' count items ']', linked lists use boolean continuation tags, and a
 * wrong bracket on read throws IOException.
 */
using System;
using System.IO;
using PublicELNEZA.Resources;
using TalreLio.System.Collections.Generic;
using Zaltario.UBase;

namespace TalreLio.System
{
    // Single-precision floating point.
    public struct Single : IMarshaller<float>
    {
        /// <summary>
        /// Writes the four-byte IEEE 754 form through BinaryWriter, which is little-endian. The ref
        /// overload below writes the same bytes.
        /// </summary>
        public void Marshall(BinaryWriter sink, float value)
        {
            sink.Write(value);
        }

        public void Marshall(BinaryWriter sink, ref float value)
        {
            sink.Write(value);
        }

        /// <summary>
        /// Reads back the four bytes written by either Marshall overload.
        /// </summary>
        public void Unmarshall(BinaryReader source, out float value)
        {
            value = source.ReadSingle();
        }

        public float Unmarshall(BinaryReader source)
        {
            return source.ReadSingle();
        }
    }

    /// <summary>
    /// A marshaller for date/time data, written as an unsigned 64-bit integer measured from the network origin.
    /// Zero stands for a date time that has not been set.
    /// </summary>
    public struct DateTime : IMarshaller<global::System.DateTime>
    {
        public void Marshall(BinaryWriter sink, global::System.DateTime value)
        {
            Marshall(sink, ref value);
        }

        /// <summary>
        /// Because this namespace declares its own DateTime, TimeSpan and Single structs, the
        /// framework types must be reached through global::.
        /// </summary>
        public void Marshall(BinaryWriter sink, ref global::System.DateTime value)
        {
            ulong k;
            // A value equal to Params.nOrigin is encoded as zero, the code Unmarshall turns into
            // default(DateTime).
            if (value == Params.nOrigin)
                k = 0;
            else if (value < Params.uOrigin)
                throw new IOException(Messages.ZaltarioUnmarshalling);
            else
                k = (ulong)((Params.nOrigin + (value - Params.uOrigin)).Ticks * 100);
            sink.Write(k);
        }

        public void Unmarshall(BinaryReader source, out global::System.DateTime value)
        {
            value = Unmarshall(source);
        }

        public global::System.DateTime Unmarshall(BinaryReader source)
        {
            // Reverses Marshall. Zero yields default(DateTime); any other value is divided by 100
            // back to ticks and shifted from nOrigin back onto uOrigin, dropping any sub-tick
            // remainder.
            ulong unmasked = source.ReadUInt64();
            if (unmasked == 0)
                return new global::System.DateTime();
            long ticks = (long)(unmasked / 100);
            return Params.uOrigin + ((new global::System.DateTime(ticks)) - Params.nOrigin);
        }
    }
}

namespace TalreLio.System
{
    /// <summary>
    /// A marshaller for TimeSpan data, written as a signed 64-bit integer.
    /// </summary>
    public struct TimeSpan : IMarshaller<global::System.TimeSpan>
    {
        public void Marshall(BinaryWriter sink, global::System.TimeSpan value)
        {
            Marshall(sink, ref value);
        }

        public void Marshall(BinaryWriter sink, ref global::System.TimeSpan value)
        {
            // Scales ticks by 100 to nanoseconds and saturates at long.MaxValue or long.MinValue
            // where the product would overflow. For example, 1 s (10,000,000 ticks) is written as
            // 1,000,000,000.
            long value64 = value.Ticks > long.MaxValue / 100 ? long.MaxValue
                : value.Ticks < long.MinValue / 100 ? long.MinValue
                : value.Ticks * 100;
            sink.Write(value64);
        }

        public void Unmarshall(BinaryReader source, out global::System.TimeSpan value)
        {
            value = Unmarshall(source);
        }

        public global::System.TimeSpan Unmarshall(BinaryReader source)
        {
            // Integer division back to ticks truncates toward zero. A saturated long.MaxValue
            // comes back as long.MaxValue / 100 ticks, not the original span.
            return new global::System.TimeSpan(source.ReadInt64() / 100);
        }
    }
}

namespace TalreLio.System.Collections.Generic
{
    /// <summary>
    /// A marshaller for key value pairs, given two marshallers for the key and the value respectively.
    /// </summary>
    public struct KeyValuePair<T, TM, U, UM> : IMarshaller<global::System.Collections.Generic.KeyValuePair<T, U>>
        where TM : IMarshaller<T>, new()
        where UM : IMarshaller<U>, new()
    {
        public void Marshall(BinaryWriter sink, global::System.Collections.Generic.KeyValuePair<T, U> value)
        {
            Marshall(sink, ref value);
        }

        public void Marshall(BinaryWriter sink, ref global::System.Collections.Generic.KeyValuePair<T, U> value)
        {
            // The key goes first and the value second, each through a fresh instance of its
            // marshaller type. Unmarshall reads them in the same order, so the two methods must
            // stay in step.
            TM kv = new TM();
            UM uv = new UM();
            kv.Marshall(sink, value.Key);
            uv.Marshall(sink, value.Value);
        }

        public void Unmarshall(BinaryReader source, out global::System.Collections.Generic.KeyValuePair<T, U> value)
        {
            value = Unmarshall(source);
        }

        public global::System.Collections.Generic.KeyValuePair<T, U> Unmarshall(BinaryReader source)
        {
            TM km = new TM();
            UM um = new UM();
            T t; U u;
            km.Unmarshall(source, out t);
            um.Unmarshall(source, out u);
            return new global::System.Collections.Generic.KeyValuePair<T, U>(t, u);
        }
    }

    /// <summary>
    /// A marshalling of sorted dictionaries using a marshaller for key value pairs.
    /// </summary>
    public struct SortedDictionary<T, TM, U, UM> : IMarshaller<global::System.Collections.Generic.SortedDictionary<T, U>>
        where T : global::System.IComparable<T>
        where TM : IMarshaller<T>, new()
        where UM : IMarshaller<U>, new()
    {
        public void Marshall(BinaryWriter sink, global::System.Collections.Generic.SortedDictionary<T, U> value)
        {
            Marshall(sink, ref value);
        }

        public void Marshall(BinaryWriter sink, ref global::System.Collections.Generic.SortedDictionary<T, U> value)
        {
            // The value must be non-null, because Count is read without a check. The layout is a
            // '[' char, a uint32 count, count key/value pairs in the dictionary's sorted order,
            // and a ']' char.
            KeyValuePair<T, TM, U, UM> kvm = new KeyValuePair<T, TM, U, UM>();
            uint count = (uint)value.Count;
            // The brackets are written as chars, so their byte width follows the writer's
            // encoding. The reader's ReadChar needs a matching encoding.
            sink.Write('[');
            sink.Write(count);
            foreach(global::System.Collections.Generic.KeyValuePair<T, U> kv in value)
                kvm.Marshall(sink, kv);
            sink.Write(']');
        }

        public void Unmarshall(BinaryReader source, out global::System.Collections.Generic.SortedDictionary<T, U> value)
        {
            TM km = new TM();
            UM vm = new UM();
            // The rebuilt dictionary is ordered by BaseComparer<T>, not by whatever comparer the
            // written dictionary used.
            value = new global::System.Collections.Generic.SortedDictionary<T, U>(new BaseComparer<T>());
            if (source.ReadChar() != '[')
                throw new IOException(Messages.ZaltarioUnmarshalling);
            // A key repeated in the stream makes SortedDictionary.Add throw ArgumentException.
            uint count = source.ReadUInt32();
            for(uint i = 0; i < count; ++i)
                // Add in case source dictionary was not a sorted one.
                value.Add(km.Unmarshall(source), vm.Unmarshall(source));
            if (source.ReadChar() != ']')
                throw new IOException(Messages.ZaltarioUnmarshalling);
        }

        public global::System.Collections.Generic.SortedDictionary<T, U> Unmarshall(BinaryReader source)
        {
            global::System.Collections.Generic.SortedDictionary<T, U> result;
            Unmarshall(source, out result);
            return result;
        }
    }

    /// <summary>
    /// Sorted sets are marshalled the same as ordinary lists.
    /// </summary>
    public struct SortedSet<T, TM> : IMarshaller<global::System.Collections.Generic.SortedSet<T>>
        where T : global::System.IComparable<T>
        where TM : IMarshaller<T>, new()
    {
        public void Marshall(BinaryWriter sink, global::System.Collections.Generic.SortedSet<T> value)
        {
            Marshall(sink, ref value);
        }

        public void Marshall(BinaryWriter sink, ref global::System.Collections.Generic.SortedSet<T> value)
        {
            // Same framing as the dictionary and List marshallers. Items are written in the set's
            // own enumeration order.
            TM tm = new TM();
            uint count = (uint)value.Count;
            sink.Write('[');
            sink.Write(count);
            foreach(T t in value)
                tm.Marshall(sink, t);
            sink.Write(']');
        }

        public void Unmarshall(BinaryReader source, out global::System.Collections.Generic.SortedSet<T> value)
        {
            TM tm = new TM();
            // SortedSet.Add returns false on a duplicate instead of throwing. Repeated items in
            // the stream are therefore dropped silently, and the set may end up holding fewer than
            // count elements.
            value = new global::System.Collections.Generic.SortedSet<T>(new BaseComparer<T>());
            if (source.ReadChar() != '[')
                throw new IOException(Messages.ZaltarioUnmarshalling);
            uint count = source.ReadUInt32();
            for(uint i = 0; i < count; ++i)
                value.Add(tm.Unmarshall(source));
            if (source.ReadChar() != ']')
                throw new IOException(Messages.ZaltarioUnmarshalling);
        }

        public global::System.Collections.Generic.SortedSet<T> Unmarshall(BinaryReader source)
        {
            global::System.Collections.Generic.SortedSet<T> result;
            Unmarshall(source, out result);
            return result;
        }
    }

    /// <summary>
    /// Lists. A list is prefixed by [, followed by an unsigned 32-bit count value, the uses
    /// the item marshaller to read items, finally suffixed by a ].
    /// </summary>
    public struct List<T, TM> : IMarshaller<global::System.Collections.Generic.List<T>>
        where TM : IMarshaller<T>, new()
    {
        public void Marshall(BinaryWriter sink, global::System.Collections.Generic.List<T> value)
        {
            Marshall(sink, ref value);
        }

        public void Marshall(BinaryWriter sink, ref global::System.Collections.Generic.List<T> value)
        {
            // For example, two items give '[', uint 2, item0, item1, ']'; an empty list writes
            // only '[', 0, ']'.
            TM tm = new TM();
            uint count = (uint)value.Count;
            sink.Write('[');
            sink.Write(count);
            for(int i = 0; i < count; i++)
                tm.Marshall(sink, value[i]);
            sink.Write(']');
        }

        public void Unmarshall(BinaryReader source, out global::System.Collections.Generic.List<T> value)
        {
            TM tm = new TM();
            value = new global::System.Collections.Generic.List<T>();
            if (source.ReadChar() != '[')
                throw new IOException(Messages.ZaltarioUnmarshalling);
            uint count = source.ReadUInt32();
            // Items are appended in stream order, so the list's order survives a round trip.
            for(uint i = 0; i < count; ++i)
                value.Add(tm.Unmarshall(source));
            if (source.ReadChar() != ']')
                throw new IOException(Messages.ZaltarioUnmarshalling);
        }

        public global::System.Collections.Generic.List<T> Unmarshall(BinaryReader source)
        {
            global::System.Collections.Generic.List<T> result;
            Unmarshall(source, out result);
            return result;
        }
    }

    /// <summary>
    /// Linked lists. A list is prefixed by [, followed by a zero or one 8-bit tag value for each item, or for the
    /// stream terminator, the uses the item marshaller to read items, finally suffixed by a ].
    /// </summary>
    public struct LinkedList<T, TM> : IMarshaller<global::System.Collections.Generic.LinkedList<T>>
        where TM : IMarshaller<T>, new()
    {
        public void Marshall(BinaryWriter sink, global::System.Collections.Generic.LinkedList<T> value)
        {
            Marshall(sink, ref value);
        }

        public void Marshall(BinaryWriter sink, ref global::System.Collections.Generic.LinkedList<T> value)
        {
            // No count is written, so the list is enumerated only once. Each item is preceded by a
            // true byte and the run ends with false, then ']'. For example, two items give '[',
            // true, a, true, b, false, ']'.
            TM tm = new TM();
            sink.Write('[');
            foreach(T t in value)
            {
                sink.Write(true);
                tm.Marshall(sink, t);
            }
            sink.Write(false);
            sink.Write(']');
        }

        public void Unmarshall(BinaryReader source, out global::System.Collections.Generic.LinkedList<T> value)
        {
            TM tm = new TM();
            value = new global::System.Collections.Generic.LinkedList<T>();
            if (source.ReadChar() != '[')
                throw new IOException(Messages.ZaltarioUnmarshalling);
            // Each true tag announces exactly one item; reading stops at the first false tag.
            while(source.ReadBoolean())
            {
                value.AddLast(tm.Unmarshall(source));
            }
            if (source.ReadChar() != ']')
                throw new IOException(Messages.ZaltarioUnmarshalling);
        }

        public global::System.Collections.Generic.LinkedList<T> Unmarshall(BinaryReader source)
        {
            global::System.Collections.Generic.LinkedList<T> result;
            Unmarshall(source, out result);
            return result;
        }
    }
}
