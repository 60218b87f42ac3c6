/*
 * Serializes an Implies pair as two Group values, subject_ then object_, each written as an Id and
 * a Symbol by the Group marshaller. Both fields share a type, so the read order must mirror the
 * write order exactly. A swap on one side would still decode cleanly but would reverse the
 * relation.
 */
using System.IO;

namespace TalreLio.Zaltario.UPerm.Config
{
    /// <summary>
    /// Marshaller structure for the Zaltario.UPerm.Config.Implies value type.
    /// Use these structures to marshall variables of type Zaltario.UPerm.Config.Implies.
    /// </summary>
    public struct Implies : global::Zaltario.UBase.IMarshaller<global::Zaltario.UPerm.Config.Implies>
    {
        public void Marshall(BinaryWriter sink, global::Zaltario.UPerm.Config.Implies value)
        {
            this.Marshall(sink, ref value);
        }
        /// <summary>
        /// subject_ is written before object_; the out-parameter Unmarshall relies on that order.
        /// </summary>
        public void Marshall(BinaryWriter sink, ref global::Zaltario.UPerm.Config.Implies value)
        {
            global::TalreLio.Zaltario.UPerm.Group csubject_ = new global::TalreLio.Zaltario.UPerm.Group();
            csubject_.Marshall(sink, ref value.subject_);
            global::TalreLio.Zaltario.UPerm.Group cobject_ = new global::TalreLio.Zaltario.UPerm.Group();
            cobject_.Marshall(sink, ref value.object_);
        }

        /// <summary>
        /// Reads subject_ first and object_ second, straight into the out value's fields.
        /// </summary>
        public void Unmarshall(BinaryReader source, out global::Zaltario.UPerm.Config.Implies value)
        {
            global::TalreLio.Zaltario.UPerm.Group csubject_ = new global::TalreLio.Zaltario.UPerm.Group();
            csubject_.Unmarshall(source, out value.subject_);
            global::TalreLio.Zaltario.UPerm.Group cobject_ = new global::TalreLio.Zaltario.UPerm.Group();
            cobject_.Unmarshall(source, out value.object_);
        }
    
        public global::Zaltario.UPerm.Config.Implies Unmarshall(BinaryReader source)
        {
            global::Zaltario.UPerm.Config.Implies value;
            this.Unmarshall(source, out value);
            return value;
        }
    }
}
