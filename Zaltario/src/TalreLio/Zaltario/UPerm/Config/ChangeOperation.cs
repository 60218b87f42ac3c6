/*
 * Serializes a permission-configuration change record as twelve fields in a fixed order. The order
 * is operation_, user_, name_, desc_, mode_, password_, group_, implies_group_, cell_, module_,
 * schema_, permission_. Each field is delegated to its own marshaller: Operation, AuthMode and
 * Permission write one Int32 each; User, Group and Cell write an Id then a Symbol; and the rest
 * are strings. The record is written in full each time, and nothing in it records which fields a
 * given operation uses. Reader and writer stay in step only because both list the fields in this
 * exact order.
 */
using System;
using System.IO;

namespace TalreLio.Zaltario.UPerm.Config
{
    /// <summary>
    /// Marshaller structure for the Zaltario.UPerm.Config.ChangeOperation value type.
    /// Use these structures to marshall variables of type Zaltario.UPerm.Config.ChangeOperation.
    /// </summary>
    public struct ChangeOperation : global::Zaltario.UBase.IMarshaller<global::Zaltario.UPerm.Config.ChangeOperation>
    {
        public void Marshall(BinaryWriter sink, global::Zaltario.UPerm.Config.ChangeOperation value)
        {
            this.Marshall(sink, ref value);
        }
        /// <summary>
        /// Adding, removing or reordering a field here changes the byte layout. The out-parameter
        /// Unmarshall must be changed the same way, or every later field is decoded from the wrong
        /// bytes.
        /// </summary>
        public void Marshall(BinaryWriter sink, ref global::Zaltario.UPerm.Config.ChangeOperation value)
        {
            global::TalreLio.Zaltario.UPerm.Config.Operation coperation_ = new global::TalreLio.Zaltario.UPerm.Config.Operation();
            coperation_.Marshall(sink, ref value.operation_);
            global::TalreLio.Zaltario.UPerm.User cuser_ = new global::TalreLio.Zaltario.UPerm.User();
            cuser_.Marshall(sink, ref value.user_);
            // name_ goes through ZeroedBinaryString, while desc_ below uses the plain String
            // marshaller, so the two text-like fields are not encoded the same way.
            global::TalreLio.Zaltario.UBase.ZeroedBinaryString cname_ = new global::TalreLio.Zaltario.UBase.ZeroedBinaryString();
            cname_.Marshall(sink, ref value.name_);
            global::TalreLio.System.String cdesc_ = new global::TalreLio.System.String();
            cdesc_.Marshall(sink, ref value.desc_);
            // mode_ is written by the AuthMode marshaller as a single Int32.
            global::TalreLio.Zaltario.UPerm.AuthMode cmode_ = new global::TalreLio.Zaltario.UPerm.AuthMode();
            cmode_.Marshall(sink, ref value.mode_);
            // password_ shares the ZeroedBinaryString marshaller with name_.
            global::TalreLio.Zaltario.UBase.ZeroedBinaryString cpassword_ = new global::TalreLio.Zaltario.UBase.ZeroedBinaryString();
            cpassword_.Marshall(sink, ref value.password_);
            global::TalreLio.Zaltario.UPerm.Group cgroup_ = new global::TalreLio.Zaltario.UPerm.Group();
            cgroup_.Marshall(sink, ref value.group_);
            global::TalreLio.Zaltario.UPerm.Group cimplies_group_ = new global::TalreLio.Zaltario.UPerm.Group();
            cimplies_group_.Marshall(sink, ref value.implies_group_);
            // cell_ reuses the Cell marshaller, which writes the cell's Id followed by its
            // DynamicType.
            global::TalreLio.Zaltario.UCell.Cell ccell_ = new global::TalreLio.Zaltario.UCell.Cell();
            ccell_.Marshall(sink, ref value.cell_);
            global::TalreLio.System.String cmodule_ = new global::TalreLio.System.String();
            cmodule_.Marshall(sink, ref value.module_);
            global::TalreLio.System.String cschema_ = new global::TalreLio.System.String();
            cschema_.Marshall(sink, ref value.schema_);
            global::TalreLio.Zaltario.UPerm.Permission cpermission_ = new global::TalreLio.Zaltario.UPerm.Permission();
            cpermission_.Marshall(sink, ref value.permission_);
        }

        /// <summary>
        /// Mirrors Marshall field for field. Since several adjacent fields share a type (group_ and
        /// implies_group_, module_ and schema_), a transposition would still decode without error
        /// and simply swap their values.
        /// </summary>
        public void Unmarshall(BinaryReader source, out global::Zaltario.UPerm.Config.ChangeOperation value)
        {
            global::TalreLio.Zaltario.UPerm.Config.Operation coperation_ = new global::TalreLio.Zaltario.UPerm.Config.Operation();
            coperation_.Unmarshall(source, out value.operation_);
            global::TalreLio.Zaltario.UPerm.User cuser_ = new global::TalreLio.Zaltario.UPerm.User();
            cuser_.Unmarshall(source, out value.user_);
            global::TalreLio.Zaltario.UBase.ZeroedBinaryString cname_ = new global::TalreLio.Zaltario.UBase.ZeroedBinaryString();
            cname_.Unmarshall(source, out value.name_);
            global::TalreLio.System.String cdesc_ = new global::TalreLio.System.String();
            cdesc_.Unmarshall(source, out value.desc_);
            global::TalreLio.Zaltario.UPerm.AuthMode cmode_ = new global::TalreLio.Zaltario.UPerm.AuthMode();
            // Whatever integer is read becomes mode_ through the AuthMode cast, with no range
            // check made here.
            cmode_.Unmarshall(source, out value.mode_);
            global::TalreLio.Zaltario.UBase.ZeroedBinaryString cpassword_ = new global::TalreLio.Zaltario.UBase.ZeroedBinaryString();
            cpassword_.Unmarshall(source, out value.password_);
            global::TalreLio.Zaltario.UPerm.Group cgroup_ = new global::TalreLio.Zaltario.UPerm.Group();
            cgroup_.Unmarshall(source, out value.group_);
            global::TalreLio.Zaltario.UPerm.Group cimplies_group_ = new global::TalreLio.Zaltario.UPerm.Group();
            cimplies_group_.Unmarshall(source, out value.implies_group_);
            global::TalreLio.Zaltario.UCell.Cell ccell_ = new global::TalreLio.Zaltario.UCell.Cell();
            ccell_.Unmarshall(source, out value.cell_);
            global::TalreLio.System.String cmodule_ = new global::TalreLio.System.String();
            cmodule_.Unmarshall(source, out value.module_);
            global::TalreLio.System.String cschema_ = new global::TalreLio.System.String();
            cschema_.Unmarshall(source, out value.schema_);
            global::TalreLio.Zaltario.UPerm.Permission cpermission_ = new global::TalreLio.Zaltario.UPerm.Permission();
            cpermission_.Unmarshall(source, out value.permission_);
        }
    
        /// <summary>
        /// Convenience form that declares a local, fills it through the out overload and returns
        /// it.
        /// </summary>
        public global::Zaltario.UPerm.Config.ChangeOperation Unmarshall(BinaryReader source)
        {
            global::Zaltario.UPerm.Config.ChangeOperation value;
            this.Unmarshall(source, out value);
            return value;
        }
    }
}
