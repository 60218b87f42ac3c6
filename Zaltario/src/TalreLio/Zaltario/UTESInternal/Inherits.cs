/*
 * Serializes an Inherits pair as two Symbols, descendant_ then ancestor_, each through the UBase
 * Symbol marshaller. Both fields share a type, so reversing the order on only one side would
 * decode without error but invert the relationship. The returning Unmarshall delegates to the out
 * overload, keeping one read path.
 */
using System.IO;

namespace TalreLio.Zaltario.UTESInternal
{
    /// <summary>
    /// Marshaller structure for the Zaltario.UTESInternal.Inherits value type.
    /// Use these structures to marshall variables of type Zaltario.UTESInternal.Inherits.
    /// </summary>
    public struct Inherits : global::Zaltario.UBase.IMarshaller<global::Zaltario.UTESInternal.Inherits>
    {
        public void Marshall(BinaryWriter sink, global::Zaltario.UTESInternal.Inherits value)
        {
            this.Marshall(sink, ref value);
        }
        /// <summary>
        /// descendant_ is written before ancestor_; the reader below relies on that order.
        /// </summary>
        public void Marshall(BinaryWriter sink, ref global::Zaltario.UTESInternal.Inherits value)
        {
            global::TalreLio.Zaltario.UBase.Symbol cdescendant_ = new global::TalreLio.Zaltario.UBase.Symbol();
            cdescendant_.Marshall(sink, ref value.descendant_);
            global::TalreLio.Zaltario.UBase.Symbol cancestor_ = new global::TalreLio.Zaltario.UBase.Symbol();
            cancestor_.Marshall(sink, ref value.ancestor_);
        }

        /// <summary>
        /// Reads descendant_ first and ancestor_ second, each directly into a field of the out
        /// value.
        /// </summary>
        public void Unmarshall(BinaryReader source, out global::Zaltario.UTESInternal.Inherits value)
        {
            global::TalreLio.Zaltario.UBase.Symbol cdescendant_ = new global::TalreLio.Zaltario.UBase.Symbol();
            cdescendant_.Unmarshall(source, out value.descendant_);
            global::TalreLio.Zaltario.UBase.Symbol cancestor_ = new global::TalreLio.Zaltario.UBase.Symbol();
            cancestor_.Unmarshall(source, out value.ancestor_);
        }
    
        public global::Zaltario.UTESInternal.Inherits Unmarshall(BinaryReader source)
        {
            global::Zaltario.UTESInternal.Inherits value;
            this.Unmarshall(source, out value);
            return value;
        }
    }
}
