/*
 * Writes a Permission as its 32-bit integer value through the Int32 marshaller and reads it back
 * by casting, so it takes a single Int32 on the wire.
 */
using System;
using System.IO;

namespace TalreLio.Zaltario.UPerm
{
    /// <summary>
    /// Marshaller structure for the Zaltario.UPerm.Permission value type.
    /// Use these structures to marshall variables of type Zaltario.UPerm.Permission.
    /// </summary>
    public struct Permission : global::Zaltario.UBase.IMarshaller<global::Zaltario.UPerm.Permission>
    {
        public void Marshall(BinaryWriter sink, global::Zaltario.UPerm.Permission value)
        {
            this.Marshall(sink, ref value);
        }
        public void Marshall(BinaryWriter sink, ref global::Zaltario.UPerm.Permission value)
        {
            TalreLio.System.Int32 cle = new global::TalreLio.System.Int32();
            cle.Marshall(sink, (int)value);
        }

        public void Unmarshall(BinaryReader source, out global::Zaltario.UPerm.Permission value)
        {
            value = this.Unmarshall(source);
        }
    
        public global::Zaltario.UPerm.Permission Unmarshall(BinaryReader source)
        {
            TalreLio.System.Int32 cle = new global::TalreLio.System.Int32();
            // Any decoded integer is cast directly to Permission. The cast makes no check against
            // defined members.
            return (global::Zaltario.UPerm.Permission)cle.Unmarshall(source);
        }
    }
}
