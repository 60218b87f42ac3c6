/*
 * Tests the client's side of login in two ways. In the first, a UCell Config server runs over
 * loopback with its private auth handler swapped by reflection for a counter, and the test checks
 * that two calls from one fresh client cost a single login and that the server records the caller
 * and the operation. In the second, ClientAuth gets canned replies through an IAuthTransport, and
 * the test checks that unreadable answers give a null result and that an unsecured answer grants
 * update permission.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using ELNEZA.Auth;
using ELNEZA.Marshalling;
using Xunit;
using Zaltario.Tests.Runtime;
using Zaltario.UBase;
using Zaltario.UCell;
using Zaltario.UCell.Config;

namespace Zaltario.Tests.Auth
{
    /// The client's login exchange, over loopback against a served module and against replies it cannot read.
    [Collection("TES")]
    public class AuthTests
    {
        /// Counts the login requests a server answers, answering as the server's own implementation does.
        sealed class CountingAuth : IServerAuthImpl
        {
            /// <summary>
            /// Requests counts only StartAuth and FinishAuth calls; QueryAuth is passed through
            /// without counting.
            /// </summary>
            readonly IServerAuthImpl inner;
            public int Requests;
            public CountingAuth(IServerAuthImpl inner) { this.inner = inner; }
            public bool StartAuth(UBinaryReader request, UBinaryWriter response) { Requests++; return inner.StartAuth(request, response); }
            public bool FinishAuth(UBinaryReader request, UBinaryWriter response) { Requests++; return inner.FinishAuth(request, response); }
            public bool QueryAuth(UBinaryReader request, UBinaryWriter response) { return inner.QueryAuth(request, response); }
        }

        /// Answers each login request with the next of the given replies.
        sealed class Replies : IAuthTransport
        {
            readonly Queue<byte[]> replies;
            public int Requests;
            public Replies(params byte[][] replies) { this.replies = new Queue<byte[]>(replies); }
            public Stream Invoke(object finder, MemoryStream request, bool decrypt)
            {
                Requests++;
                // Once the queue is empty every further request gets null, so new Replies() with
                // no arguments answers each request with null.
                return replies.Count > 0 ? new MemoryStream(replies.Dequeue()) : null;
            }
        }

        [Fact]
        public void FirstCallLogsInOnceAndTheServerSeesTheFactorysInvocationData()
        {
            using (new TesFolder())
            {
                var service = new ConfigService();
                var server = new Schema(false);
                server.ConnectAsServer(service, false, 1, 0);
                // Reflection reaches the Schema's private _zs field and then the TES server's
                // private auth field. The counter is put in place before the Dispatcher starts
                // serving, so no login request reaches the original handler first.
                object tes = typeof(Schema).GetField("_zs", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(server);
                FieldInfo field = typeof(ELNEZA.TES.Server).GetField("auth", BindingFlags.NonPublic | BindingFlags.Instance);
                var counting = new CountingAuth((IServerAuthImpl)field.GetValue(tes));
                field.SetValue(tes, counting);
                using (new Dispatcher(server.Dispatch))
                {
                    var client = new Schema(false);
                    // The client runs on a pool thread and the test waits at most 30 seconds, so a
                    // stalled exchange fails the test instead of hanging it.
                    var call = Task.Run(() =>
                    {
                        client.ConnectAsClient();
                        client.set_cell_name(new Cell(true), "north");
                        client.set_cell_name(new Cell(true), "south");
                    });
                    Assert.True(call.Wait(TimeSpan.FromSeconds(30)), "timed out");

                    // Two set_cell_name calls but one counted request: the second call is expected
                    // to reuse the login made by the first.
                    Assert.Equal(1, counting.Requests);
                    Assert.Equal(WindowsUserDetails.User, service.LastInvocation.User);
                    Assert.Equal(new Symbol("UCell::Config::set_cell_name"), service.LastInvocation.Operation);
                    client.Dispose();
                }
                server.Dispose();
            }
        }

        [Fact]
        public void UnreadableRepliesFailTheAttemptWithoutACrash()
        {
            // No reply, an empty one, and an AMP2 answer cut short: AMP2 fails and AMP is tried in turn.
            foreach (var replies in new[] { new Replies(), new Replies(new byte[0], new byte[0]), new Replies(new byte[] { 3, 1, 0 }, new byte[] { 7 }) })
            {
                var auth = new ClientAuth(replies, "UCell%Config");
                Assert.Null(auth.Authenticate(AuthPermissions.Update));
                // Exactly two requests are expected whatever the replies hold: for new Replies()
                // both get null, and in the third set the AMP2 attempt reads {3, 1, 0} and the AMP
                // attempt reads {7}.
                Assert.Equal(2, replies.Requests);
            }

            // An unsecured answer grants update permission to the current user.
            var unsecured = new ClientAuth(new Replies(new byte[] { 0 }), "UCell%Config");
            // The result of Authenticate prints as the current Windows user, and the granted keys
            // carry exactly the permission that was asked for.
            Assert.Equal(WindowsUserDetails.User, unsecured.Authenticate(AuthPermissions.Update).ToString());
            Assert.Equal(AuthPermissions.Update, unsecured.Keys.Permissions);
        }
    }
}
