/*
 * Writes a Scheme as a single Int32 and reads it back by casting the decoded integer to Scheme.
 * UserAuthData and UserPassword use it for their scheme_ field.
 */
using System;
using System.IO;

namespace TalreLio.Zaltario.UPerm
{
    /// <summary>
    /// Marshaller structure for the Zaltario.UPerm.Scheme value type.
    /// Use these structures to marshall variables of type Zaltario.UPerm.Scheme.
    /// </summary>
    public struct Scheme : global::Zaltario.UBase.IMarshaller<global::Zaltario.UPerm.Scheme>
    {
        public void Marshall(BinaryWriter sink, global::Zaltario.UPerm.Scheme value)
        {
            this.Marshall(sink, ref value);
        }
        public void Marshall(BinaryWriter sink, ref global::Zaltario.UPerm.Scheme value)
        {
            TalreLio.System.Int32 cle = new global::TalreLio.System.Int32();
            cle.Marshall(sink, (int)value);
        }

        public void Unmarshall(BinaryReader source, out global::Zaltario.UPerm.Scheme value)
        {
            value = this.Unmarshall(source);
        }
    
        public global::Zaltario.UPerm.Scheme Unmarshall(BinaryReader source)
        {
            TalreLio.System.Int32 cle = new global::TalreLio.System.Int32();
            // The decoded value is cast as is, whether or not it matches a named Scheme member.
            return (global::Zaltario.UPerm.Scheme)cle.Unmarshall(source);
        }
    }
}
