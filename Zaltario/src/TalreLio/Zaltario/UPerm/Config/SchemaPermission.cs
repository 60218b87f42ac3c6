/*
 * Serializes a schema permission as module_ and schema_ strings, then group_ (an Id and a Symbol
 * through the Group marshaller), then permission_ as one Int32. The out-parameter Unmarshall reads
 * the same fields in the same order, and the returning overload delegates to it. The leading
 * module_ and schema_ pair has the same layout as in SchemaMode, but the fields after it differ,
 * so the two records cannot be read with each other's marshaller.
 */
using System;
using System.IO;

namespace TalreLio.Zaltario.UPerm.Config
{
    /// <summary>
    /// Marshaller structure for the Zaltario.UPerm.Config.SchemaPermission value type.
    /// Use these structures to marshall variables of type Zaltario.UPerm.Config.SchemaPermission.
    /// </summary>
    public struct SchemaPermission : global::Zaltario.UBase.IMarshaller<global::Zaltario.UPerm.Config.SchemaPermission>
    {
        public void Marshall(BinaryWriter sink, global::Zaltario.UPerm.Config.SchemaPermission value)
        {
            this.Marshall(sink, ref value);
        }
        /// <summary>
        /// Field order module_, schema_, group_, permission_ is the whole wire format. It must stay
        /// aligned with the reads below.
        /// </summary>
        public void Marshall(BinaryWriter sink, ref global::Zaltario.UPerm.Config.SchemaPermission value)
        {
            global::TalreLio.System.String cmodule_ = new global::TalreLio.System.String();
            cmodule_.Marshall(sink, ref value.module_);
            global::TalreLio.System.String cschema_ = new global::TalreLio.System.String();
            cschema_.Marshall(sink, ref value.schema_);
            global::TalreLio.Zaltario.UPerm.Group cgroup_ = new global::TalreLio.Zaltario.UPerm.Group();
            cgroup_.Marshall(sink, ref value.group_);
            global::TalreLio.Zaltario.UPerm.Permission cpermission_ = new global::TalreLio.Zaltario.UPerm.Permission();
            cpermission_.Marshall(sink, ref value.permission_);
        }

        /// <summary>
        /// Each out argument is filled in write order. permission_ is cast from the decoded Int32
        /// by the Permission marshaller.
        /// </summary>
        public void Unmarshall(BinaryReader source, out global::Zaltario.UPerm.Config.SchemaPermission value)
        {
            global::TalreLio.System.String cmodule_ = new global::TalreLio.System.String();
            cmodule_.Unmarshall(source, out value.module_);
            global::TalreLio.System.String cschema_ = new global::TalreLio.System.String();
            cschema_.Unmarshall(source, out value.schema_);
            global::TalreLio.Zaltario.UPerm.Group cgroup_ = new global::TalreLio.Zaltario.UPerm.Group();
            cgroup_.Unmarshall(source, out value.group_);
            global::TalreLio.Zaltario.UPerm.Permission cpermission_ = new global::TalreLio.Zaltario.UPerm.Permission();
            cpermission_.Unmarshall(source, out value.permission_);
        }
    
        /// <summary>
        /// Delegates to the out overload and hands back the filled local.
        /// </summary>
        public global::Zaltario.UPerm.Config.SchemaPermission Unmarshall(BinaryReader source)
        {
            global::Zaltario.UPerm.Config.SchemaPermission value;
            this.Unmarshall(source, out value);
            return value;
        }
    }
}
