using System.Collections.Generic;
using System.Linq;
using System.Text;
using Xunit;
using Zaltario.Platform;
using Zaltario.UBase;
using Zaltario.UCell;
using Zaltario.UPerm;
using Zaltario.UPerm.Config;
using static Zaltario.Tests.Platform.Standin;

namespace Zaltario.Tests.Platform
{
    /// The stand-in's UPerm Config service, used from a client.
    [Collection("TES")]
    public class PermTests
    {
        readonly User ann = new User(true), bob = new User(true);
        readonly Group staff = new Group(true), admins = new Group(true);
        readonly Cell hall = new Cell(true);

        /// <summary>
        /// The buffer is sized to the UTF-8 byte count and filled in place, so non-ASCII names get
        /// the right length.
        /// </summary>
        static ZeroedBinaryString Text(string s)
        {
            var z = new ZeroedBinaryString(Encoding.UTF8.GetByteCount(s));
            Encoding.UTF8.GetBytes(s, 0, s.Length, z.Data, 0);
            return z;
        }

        /// <summary>
        /// Every operation names the UCell Config schema, the password "secret" and PERM_UPDATE. A
        /// null name becomes an empty string, and the mode defaults to AUTH_MODE_NONE.
        /// </summary>
        static ChangeOperation Op(Operation op, User user = default, string name = null, Group group = default, Group implied = default, Cell cell = default, AuthMode mode = AuthMode.AUTH_MODE_NONE)
        {
            return new ChangeOperation(op, user, Text(name ?? ""), "", mode, Text("secret"), group, implied, cell, "UCell", "Config", Permission.PERM_UPDATE);
        }

        [Fact]
        public void UsersGroupsMembershipsPermissionsAndModes() => Bounded(() =>
        {
            using (new Standin(UPermConfigService.Start))
            using (var client = new Schema(false))
            {
                client.ConnectAsClient();
                // The batch must succeed. If it fails, its report is joined into the assertion
                // message.
                Assert.True(client.batch_change(new LinkedList<ChangeOperation>(new[]
                {
                    Op(Operation.SET_USER_PROPERTIES, ann, "ann"), Op(Operation.SET_GROUP_PROPERTIES, group: staff, name: "staff"),
                    Op(Operation.SET_GROUP_PROPERTIES, group: admins, name: "admins"), Op(Operation.ASSERT_GROUP_IMPLIES_GROUP, group: admins, implied: staff),
                    Op(Operation.ASSERT_USER_GROUP_CELL, ann, group: admins, cell: hall), Op(Operation.SET_USER_AUTH_DATA, ann, mode: AuthMode.AUTH_MODE_FULL),
                    Op(Operation.ASSERT_SCHEMA_PERMISSION, group: staff), Op(Operation.SET_SCHEMA_AUTH_MODE, mode: AuthMode.AUTH_MODE_FULL),
                }), out var report), string.Join(" ", report));
                // An empty report means no operation in the batch raised a complaint.
                Assert.Empty(report);
                Assert.True(client.set_user_properties(new UserProperties(bob, Text("bob"), ""), out _));
                using (var x = client.ReadTransaction())
                {
                    // Names come back sorted, so the expected list is sorted too: ann, then bob.
                    Assert.Equal(new[] { "bob", "ann" }.OrderBy(n => n), UserHasProperties.name_(x).Select(u => u.name_.ToString()));
                    Assert.Equal(ann, UserHasGroupInCell.group_cell_(x, admins, hall).Single().user_);
                    Assert.Equal(staff, GroupImpliesGroup.subject_(x, admins).Single().object_);
                    // Giving ann AUTH_MODE_FULL records her auth data under the SCHEME_AMP2_AES
                    // scheme.
                    Assert.Equal(Scheme.SCHEME_AMP2_AES, UserHasAuthData.user_(x, ann).Single().scheme_);
                    Assert.Equal(Permission.PERM_UPDATE, SchemaHasPermission.group_(x, staff).Single().permission_);
                    Assert.Equal(AuthMode.AUTH_MODE_FULL, SchemaHasMode.module_schema_(x, "UCell", "Config").Single().mode_);
                }

                // Removing ann is expected to take her auth data and her group membership in hall
                // with her. Removing admins is expected to take the admins→staff implication.
                Assert.True(client.remove_user(ann, true, out _));
                Assert.True(client.remove_group(admins, true, out _));
                Assert.True(client.unset_schema_auth_mode(new SchemaMode("UCell", "Config", AuthMode.AUTH_MODE_FULL), out _));
                Assert.True(client.retract_schema_permission(new SchemaPermission("UCell", "Config", staff, Permission.PERM_READ), out _));
                using (var x = client.ReadTransaction())
                {
                    // Only bob is left, and every table that depended on ann or admins is empty.
                    Assert.Equal("bob", UserHasProperties.name_(x).Single().name_.ToString());
                    Assert.Empty(UserHasAuthData.user_(x));
                    Assert.Empty(UserHasGroupInCell.user_(x));
                    Assert.Empty(GroupImpliesGroup.subject_(x));
                    Assert.Empty(SchemaHasMode.module_schema_(x));
                }
            }
        });
    }
}
