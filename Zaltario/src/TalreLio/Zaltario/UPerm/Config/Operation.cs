/*
 * Writes an Operation as its 32-bit integer through the Int32 marshaller and reads it back by
 * casting, so it takes one Int32 on the wire. ChangeOperation uses this for its leading operation_
 * field.
 */
using System;
using System.IO;

namespace TalreLio.Zaltario.UPerm.Config
{
    /// <summary>
    /// Marshaller structure for the Zaltario.UPerm.Config.Operation value type.
    /// Use these structures to marshall variables of type Zaltario.UPerm.Config.Operation.
    /// </summary>
    public struct Operation : global::Zaltario.UBase.IMarshaller<global::Zaltario.UPerm.Config.Operation>
    {
        public void Marshall(BinaryWriter sink, global::Zaltario.UPerm.Config.Operation value)
        {
            this.Marshall(sink, ref value);
        }
        public void Marshall(BinaryWriter sink, ref global::Zaltario.UPerm.Config.Operation value)
        {
            TalreLio.System.Int32 cle = new global::TalreLio.System.Int32();
            cle.Marshall(sink, (int)value);
        }

        public void Unmarshall(BinaryReader source, out global::Zaltario.UPerm.Config.Operation value)
        {
            value = this.Unmarshall(source);
        }
    
        public global::Zaltario.UPerm.Config.Operation Unmarshall(BinaryReader source)
        {
            TalreLio.System.Int32 cle = new global::TalreLio.System.Int32();
            // The cast turns any decoded integer into an Operation, with no check here that it
            // names a defined member.
            return (global::Zaltario.UPerm.Config.Operation)cle.Unmarshall(source);
        }
    }
}
