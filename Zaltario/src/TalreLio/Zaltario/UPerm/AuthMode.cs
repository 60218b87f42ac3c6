/*
 * Writes an AuthMode as its 32-bit integer value through the Int32 marshaller and reads it back by
 * casting, so its wire form is exactly one Int32.
 */
using System;
using System.IO;

namespace TalreLio.Zaltario.UPerm
{
    /// <summary>
    /// Marshaller structure for the Zaltario.UPerm.AuthMode value type.
    /// Use these structures to marshall variables of type Zaltario.UPerm.AuthMode.
    /// </summary>
    public struct AuthMode : global::Zaltario.UBase.IMarshaller<global::Zaltario.UPerm.AuthMode>
    {
        public void Marshall(BinaryWriter sink, global::Zaltario.UPerm.AuthMode value)
        {
            this.Marshall(sink, ref value);
        }
        public void Marshall(BinaryWriter sink, ref global::Zaltario.UPerm.AuthMode value)
        {
            TalreLio.System.Int32 cle = new global::TalreLio.System.Int32();
            cle.Marshall(sink, (int)value);
        }

        public void Unmarshall(BinaryReader source, out global::Zaltario.UPerm.AuthMode value)
        {
            value = this.Unmarshall(source);
        }
    
        public global::Zaltario.UPerm.AuthMode Unmarshall(BinaryReader source)
        {
            TalreLio.System.Int32 cle = new global::TalreLio.System.Int32();
            // The decoded integer is cast straight to AuthMode. The cast makes no check of its own
            // against the named members, so whatever value was read comes back unchanged.
            return (global::Zaltario.UPerm.AuthMode)cle.Unmarshall(source);
        }
    }
}
