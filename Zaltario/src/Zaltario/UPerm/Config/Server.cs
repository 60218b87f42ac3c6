using Zaltario.UBase;
using System.Collections.Generic;

namespace Zaltario.UPerm.Config
{
    /// <summary>
    /// Contract for changing users, groups, permissions and schema auth modes; every call names the
    /// schema it acts on.
    /// </summary>
    public interface Server
    {
        /// <summary>
        /// Modifies the configuration database by executing the change operations
        /// specified by the <paramref name="changes"/> parameter.
        /// </summary>
        /// <param name="_schema">The schema of the database to change.</param>
        /// <param name="changes">The changes to make to the database.</param>
        /// <param name="report">A report of the outcome of the operation.</param>
        /// <returns>
        /// <c>True</c> if successful, otherwise <c>false</c> if unsuccessful.
        /// </returns>
        bool batch_change(Schema _schema, LinkedList<ChangeOperation> changes, out List<string> report);
        bool set_user_properties(Schema _schema, UserProperties props, out List<string> report);
        /// <summary>
        /// With remove_references true, entries that refer to the user are removed along with it;
        /// the report lists the outcome.
        /// </summary>
        bool remove_user(Schema _schema, User user, bool remove_references, out List<string> report);
        /// <summary>
        /// The password arrives as a ZeroedBinaryString so its bytes can be cleared after use;
        /// avoid copying it into an ordinary string.
        /// </summary>
        bool set_user_auth_data(Schema _schema, User user, Scheme scheme, ZeroedBinaryString password, out List<string> report);
        bool remove_user_auth_data(Schema _schema, User user, Scheme scheme, out List<string> report);
        bool set_group_properties(Schema _schema, GroupProperties props, out List<string> report);
        /// <summary>
        /// With remove_references true, entries that refer to the group are removed along with it.
        /// </summary>
        bool remove_group(Schema _schema, Group group, bool remove_references, out List<string> report);
        /// <summary>
        /// Records that membership in isubject implies membership in iobject; the order of the two
        /// groups matters.
        /// </summary>
        bool assert_group_implies_group(Schema _schema, Group isubject, Group iobject, out List<string> report);
        bool retract_group_implies_group(Schema _schema, Group isubject, Group iobject, out List<string> report);
        bool assert_user_group_cell(Schema _schema, UserGroupCell r, out List<string> report);
        bool retract_user_group_cell(Schema _schema, UserGroupCell r, out List<string> report);
        bool assert_schema_permission(Schema _schema, SchemaPermission permission, out List<string> report);
        bool retract_schema_permission(Schema _schema, SchemaPermission permission, out List<string> report);
        /// <summary>
        /// set and unset take the same SchemaMode, so each unset reverses one matching set.
        /// </summary>
        bool set_schema_auth_mode(Schema _schema, SchemaMode s, out List<string> report);
        bool unset_schema_auth_mode(Schema _schema, SchemaMode s, out List<string> report);
    }
}
