// Stand-in for the platform's UPerm Config service (not this project's): users, groups, implications, memberships in
// cells, schema permissions and auth modes. It stores what it is told; the stand-in's servers check no credentials.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using Zaltario.UBase;
using Zaltario.UPerm;
using Zaltario.UPerm.Config;

namespace Zaltario.Platform
{
    /// Each call runs in one write transaction; a mistake (an unknown user or group, a name already taken, a row that is
    /// not there, references left behind) goes into the report, rolls the whole call back and answers false.
    sealed class UPermConfigService : Server
    {
        public static Hosted Start()
        {
            var schema = new Schema(false);
            schema.ConnectAsServer(new UPermConfigService(), true, 1, 0);
            return new Hosted(schema.Dispatch, schema);
        }

        static bool Run(Schema s, out List<string> report, Action<WriteTransaction, List<string>> work)
        {
            var found = report = new List<string>();
            using (var x = s.WriteTransaction())
            {
                work(x, found);
                if (found.Count > 0) return false;
                try { x.Commit(); }
                catch (ClientException e) { found.Add(e.Message); return false; }
                return true;
            }
        }

        /// A batch carries no scheme and no remove_references: its auth data is for the AMP2 scheme of its mode, and
        /// removing a user or group needs its references retracted first in the same batch.
        public bool batch_change(Schema s, LinkedList<ChangeOperation> changes, out List<string> report)
        {
            return Run(s, out report, (x, r) =>
            {
                foreach (var c in changes)
                    switch (c.operation_)
                    {
                        case Operation.SET_USER_PROPERTIES: SetUser(x, r, new UserProperties(c.user_, c.name_, c.desc_)); break;
                        case Operation.REMOVE_USER: RemoveUser(x, r, c.user_, false); break;
                        case Operation.SET_USER_AUTH_DATA: SetAuth(x, r, c.user_, SchemeOf(c.mode_), c.password_); break;
                        case Operation.REMOVE_USER_AUTH_DATA: RemoveAuth(x, r, c.user_, SchemeOf(c.mode_)); break;
                        case Operation.SET_GROUP_PROPERTIES: SetGroup(x, r, new GroupProperties(c.group_, c.name_, c.desc_)); break;
                        case Operation.REMOVE_GROUP: RemoveGroup(x, r, c.group_, false); break;
                        case Operation.ASSERT_GROUP_IMPLIES_GROUP: AssertImplies(x, r, c.group_, c.implies_group_); break;
                        case Operation.RETRACT_GROUP_IMPLIES_GROUP: RetractImplies(x, r, c.group_, c.implies_group_); break;
                        case Operation.ASSERT_USER_GROUP_CELL: AssertMember(x, r, new UserGroupCell(c.user_, c.group_, c.cell_)); break;
                        case Operation.RETRACT_USER_GROUP_CELL: RetractMember(x, r, new UserGroupCell(c.user_, c.group_, c.cell_)); break;
                        case Operation.ASSERT_SCHEMA_PERMISSION: AssertPermission(x, r, new SchemaPermission(c.module_, c.schema_, c.group_, c.permission_)); break;
                        case Operation.RETRACT_SCHEMA_PERMISSION: RetractPermission(x, r, new SchemaPermission(c.module_, c.schema_, c.group_, c.permission_)); break;
                        case Operation.SET_SCHEMA_AUTH_MODE: SetMode(x, r, new SchemaMode(c.module_, c.schema_, c.mode_)); break;
                        case Operation.UNSET_SCHEMA_AUTH_MODE: UnsetMode(x, r, new SchemaMode(c.module_, c.schema_, c.mode_)); break;
                        default: r.Add("Unknown operation " + c.operation_ + "."); break;
                    }
            });
        }

        public bool set_user_properties(Schema s, UserProperties props, out List<string> report) => Run(s, out report, (x, r) => SetUser(x, r, props));
        public bool remove_user(Schema s, User user, bool remove_references, out List<string> report) => Run(s, out report, (x, r) => RemoveUser(x, r, user, remove_references));
        public bool set_user_auth_data(Schema s, User user, Scheme scheme, ZeroedBinaryString password, out List<string> report) => Run(s, out report, (x, r) => SetAuth(x, r, user, scheme, password));
        public bool remove_user_auth_data(Schema s, User user, Scheme scheme, out List<string> report) => Run(s, out report, (x, r) => RemoveAuth(x, r, user, scheme));
        public bool set_group_properties(Schema s, GroupProperties props, out List<string> report) => Run(s, out report, (x, r) => SetGroup(x, r, props));
        public bool remove_group(Schema s, Group group, bool remove_references, out List<string> report) => Run(s, out report, (x, r) => RemoveGroup(x, r, group, remove_references));
        public bool assert_group_implies_group(Schema s, Group isubject, Group iobject, out List<string> report) => Run(s, out report, (x, r) => AssertImplies(x, r, isubject, iobject));
        public bool retract_group_implies_group(Schema s, Group isubject, Group iobject, out List<string> report) => Run(s, out report, (x, r) => RetractImplies(x, r, isubject, iobject));
        public bool assert_user_group_cell(Schema s, UserGroupCell m, out List<string> report) => Run(s, out report, (x, r) => AssertMember(x, r, m));
        public bool retract_user_group_cell(Schema s, UserGroupCell m, out List<string> report) => Run(s, out report, (x, r) => RetractMember(x, r, m));
        public bool assert_schema_permission(Schema s, SchemaPermission p, out List<string> report) => Run(s, out report, (x, r) => AssertPermission(x, r, p));
        public bool retract_schema_permission(Schema s, SchemaPermission p, out List<string> report) => Run(s, out report, (x, r) => RetractPermission(x, r, p));
        public bool set_schema_auth_mode(Schema s, SchemaMode m, out List<string> report) => Run(s, out report, (x, r) => SetMode(x, r, m));
        public bool unset_schema_auth_mode(Schema s, SchemaMode m, out List<string> report) => Run(s, out report, (x, r) => UnsetMode(x, r, m));

        static Scheme SchemeOf(AuthMode mode)
        {
            return mode == AuthMode.AUTH_MODE_FULL ? Scheme.SCHEME_AMP2_AES
                : mode == AuthMode.AUTH_MODE_READ_CLEAR ? Scheme.SCHEME_AMP2_AES_READ_CLEAR : Scheme.SCHEME_NONE;
        }

        static bool Known(WriteTransaction x, List<string> r, User user)
        {
            if (UserHasProperties.user_(x, user).Any()) return true;
            r.Add("Unknown user " + user + ".");
            return false;
        }

        static bool Known(WriteTransaction x, List<string> r, Group group)
        {
            if (GroupHasProperties.group_(x, group).Any()) return true;
            r.Add("Unknown group " + group + ".");
            return false;
        }

        /// Deletes the cursor's rows when allowed, else reports that they still refer to what goes.
        static void Clear<T>(List<string> r, ICursor<T> rows, bool remove, string what, Action<ICursor<T>> delete)
        {
            int n = rows.Count();
            if (n > 0 && !remove) r.Add(what + " is still referred to by " + n + " " + typeof(T).Name + " rows.");
            else foreach (var _ in rows) delete(rows);
        }

        static void SetUser(WriteTransaction x, List<string> r, UserProperties props)
        {
            if (UserHasProperties.name_(x, props.name_).Any(u => u.user_ != props.user_)) { r.Add("User name '" + props.name_ + "' is already taken."); return; }
            var row = UserHasProperties.user_(x, props.user_);
            if (row.Any()) UserHasProperties.Update(x, row, props);
            else UserHasProperties.Insert(x, props);
        }

        static void RemoveUser(WriteTransaction x, List<string> r, User user, bool references)
        {
            if (!Known(x, r, user)) return;
            Clear(r, UserHasAuthData.user_(x, user), references, "User " + user, c => UserHasAuthData.Delete(x, c));
            Clear(r, UserHasGroupInCell.user_(x, user), references, "User " + user, c => UserHasGroupInCell.Delete(x, c));
            UserHasProperties.Delete(x, UserHasProperties.user_(x, user));
        }

        static void SetAuth(WriteTransaction x, List<string> r, User user, Scheme scheme, ZeroedBinaryString password)
        {
            if (!Known(x, r, user)) return;
            uint salt = BitConverter.ToUInt32(RandomNumberGenerator.GetBytes(4));
            var data = new ZeroedBinaryString(32);
            SHA256.HashData(BitConverter.GetBytes(salt).Concat(password.Data).ToArray(), data.Data);
            var value = new UserAuthData(scheme, user, salt, data);
            var row = UserHasAuthData.scheme_user_(x, scheme, user);
            if (row.Any()) UserHasAuthData.Update(x, row, value);
            else UserHasAuthData.Insert(x, value);
        }

        static void RemoveAuth(WriteTransaction x, List<string> r, User user, Scheme scheme)
        {
            if (!Known(x, r, user)) return;
            var row = UserHasAuthData.scheme_user_(x, scheme, user);
            if (row.Any()) UserHasAuthData.Delete(x, row);
            else r.Add("User " + user + " has no auth data for " + scheme + ".");
        }

        static void SetGroup(WriteTransaction x, List<string> r, GroupProperties props)
        {
            if (GroupHasProperties.name_(x, props.name_).Any(g => g.group_ != props.group_)) { r.Add("Group name '" + props.name_ + "' is already taken."); return; }
            var row = GroupHasProperties.group_(x, props.group_);
            if (row.Any()) GroupHasProperties.Update(x, row, props);
            else GroupHasProperties.Insert(x, props);
        }

        static void RemoveGroup(WriteTransaction x, List<string> r, Group group, bool references)
        {
            if (!Known(x, r, group)) return;
            string what = "Group " + group;
            Clear(r, GroupImpliesGroup.subject_(x, group), references, what, c => GroupImpliesGroup.Delete(x, c));
            Clear(r, GroupImpliesGroup.object_(x, group), references, what, c => GroupImpliesGroup.Delete(x, c));
            Clear(r, UserHasGroupInCell.group_(x, group), references, what, c => UserHasGroupInCell.Delete(x, c));
            Clear(r, SchemaHasPermission.group_(x, group), references, what, c => SchemaHasPermission.Delete(x, c));
            GroupHasProperties.Delete(x, GroupHasProperties.group_(x, group));
        }

        static void AssertImplies(WriteTransaction x, List<string> r, Group subject, Group obj)
        {
            if (Known(x, r, subject) & Known(x, r, obj) && !GroupImpliesGroup.subject_object_(x, subject, obj).Any())
                GroupImpliesGroup.Insert(x, new Implies(subject, obj));
        }

        static void RetractImplies(WriteTransaction x, List<string> r, Group subject, Group obj)
        {
            var row = GroupImpliesGroup.subject_object_(x, subject, obj);
            if (row.Any()) GroupImpliesGroup.Delete(x, row);
            else r.Add("Group " + subject + " does not imply group " + obj + ".");
        }

        static void AssertMember(WriteTransaction x, List<string> r, UserGroupCell m)
        {
            if (Known(x, r, m.user_) & Known(x, r, m.group_) && !UserHasGroupInCell.user_group_cell_(x, m.user_, m.group_, m.cell_).Any())
                UserHasGroupInCell.Insert(x, m);
        }

        static void RetractMember(WriteTransaction x, List<string> r, UserGroupCell m)
        {
            var row = UserHasGroupInCell.user_group_cell_(x, m.user_, m.group_, m.cell_);
            if (row.Any()) UserHasGroupInCell.Delete(x, row);
            else r.Add("User " + m.user_ + " is not in group " + m.group_ + " in cell " + m.cell_ + ".");
        }

        static void AssertPermission(WriteTransaction x, List<string> r, SchemaPermission p)
        {
            if (!Known(x, r, p.group_)) return;
            var row = SchemaHasPermission.module_schema_group_(x, p.module_, p.schema_, p.group_);
            if (row.Any()) SchemaHasPermission.Update(x, row, p);
            else SchemaHasPermission.Insert(x, p);
        }

        static void RetractPermission(WriteTransaction x, List<string> r, SchemaPermission p)
        {
            var row = SchemaHasPermission.module_schema_group_(x, p.module_, p.schema_, p.group_);
            if (row.Any()) SchemaHasPermission.Delete(x, row);
            else r.Add("Group " + p.group_ + " has no permission on " + p.module_ + "::" + p.schema_ + ".");
        }

        static void SetMode(WriteTransaction x, List<string> r, SchemaMode m)
        {
            var row = SchemaHasMode.module_schema_(x, m.module_, m.schema_);
            if (row.Any()) SchemaHasMode.Update(x, row, m);
            else SchemaHasMode.Insert(x, m);
        }

        static void UnsetMode(WriteTransaction x, List<string> r, SchemaMode m)
        {
            var row = SchemaHasMode.module_schema_(x, m.module_, m.schema_);
            if (row.Any(o => o.mode_ == m.mode_)) SchemaHasMode.Delete(x, row);
            else r.Add(m.module_ + "::" + m.schema_ + " has no auth mode " + m.mode_ + ".");
        }
    }
}
