/*
 * Serializes a user, group and cell triple in that order. User and Group each write an Id and a
 * Symbol, and Cell writes an Id then a Symbol too, so the three fields have the same shape on the
 * wire. Since nothing in the bytes tells them apart, only the matching order in Marshall and
 * Unmarshall keeps each value in its right field. The returning Unmarshall delegates to the out
 * overload.
 */
using System.IO;

namespace TalreLio.Zaltario.UPerm.Config
{
    /// <summary>
    /// Marshaller structure for the Zaltario.UPerm.Config.UserGroupCell value type.
    /// Use these structures to marshall variables of type Zaltario.UPerm.Config.UserGroupCell.
    /// </summary>
    public struct UserGroupCell : global::Zaltario.UBase.IMarshaller<global::Zaltario.UPerm.Config.UserGroupCell>
    {
        public void Marshall(BinaryWriter sink, global::Zaltario.UPerm.Config.UserGroupCell value)
        {
            this.Marshall(sink, ref value);
        }
        /// <summary>
        /// Writes user_, group_, cell_. Reordering here without the same change below would decode
        /// without error but assign values to the wrong fields.
        /// </summary>
        public void Marshall(BinaryWriter sink, ref global::Zaltario.UPerm.Config.UserGroupCell value)
        {
            global::TalreLio.Zaltario.UPerm.User cuser_ = new global::TalreLio.Zaltario.UPerm.User();
            cuser_.Marshall(sink, ref value.user_);
            global::TalreLio.Zaltario.UPerm.Group cgroup_ = new global::TalreLio.Zaltario.UPerm.Group();
            cgroup_.Marshall(sink, ref value.group_);
            global::TalreLio.Zaltario.UCell.Cell ccell_ = new global::TalreLio.Zaltario.UCell.Cell();
            ccell_.Marshall(sink, ref value.cell_);
        }

        /// <summary>
        /// Reads the three fields in the order Marshall wrote them.
        /// </summary>
        public void Unmarshall(BinaryReader source, out global::Zaltario.UPerm.Config.UserGroupCell value)
        {
            global::TalreLio.Zaltario.UPerm.User cuser_ = new global::TalreLio.Zaltario.UPerm.User();
            cuser_.Unmarshall(source, out value.user_);
            global::TalreLio.Zaltario.UPerm.Group cgroup_ = new global::TalreLio.Zaltario.UPerm.Group();
            cgroup_.Unmarshall(source, out value.group_);
            global::TalreLio.Zaltario.UCell.Cell ccell_ = new global::TalreLio.Zaltario.UCell.Cell();
            ccell_.Unmarshall(source, out value.cell_);
        }
    
        /// <summary>
        /// Fills a local through the out overload and returns it.
        /// </summary>
        public global::Zaltario.UPerm.Config.UserGroupCell Unmarshall(BinaryReader source)
        {
            global::Zaltario.UPerm.Config.UserGroupCell value;
            this.Unmarshall(source, out value);
            return value;
        }
    }
}
