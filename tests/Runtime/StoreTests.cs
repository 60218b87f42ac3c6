/*
 * Exercises the store directly on a UCell Config server schema, with no client in between. Serve
 * connects a server at version 1 with the given minor version and persistence, Write runs a change
 * and commits it, and Names_ lists names in key order. The tests cover reads through full, partial
 * and complete keys, rejected writes that leave tables untouched, handler timing, changes queued
 * from a handler, persistence across servers in one folder, conversion and upgrade of stored data,
 * and Narrow across the asserted type inheritance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Zaltario.UBase;
using Zaltario.UCell;
using Zaltario.UCell.Config;
using Zaltario.UPerm;

namespace Zaltario.Tests.Runtime
{
    /// The store in one process, through the UCell Config schema as a server uses it.
    [Collection("TES")]
    public class StoreTests
    {
        readonly Cell a = new Cell(true), b = new Cell(true), c = new Cell(true);

        static Schema Serve(bool persistent = false, uint minor = 0)
        {
            var schema = new Schema(false);
            schema.ConnectAsServer(new ConfigService(), persistent, 1, minor);
            return schema;
        }

        /// <summary>
        /// If change throws, Commit is skipped and the transaction is only disposed.
        /// </summary>
        static void Write(Schema schema, Action<WriteTransaction> change)
        {
            using (var x = schema.WriteTransaction())
            {
                change(x);
                x.Commit();
            }
        }

        static List<string> Names_(Schema schema)
        {
            using (var x = schema.ReadTransaction())
                return Names.name_(x).Select(r => r.name_).ToList();
        }

        [Fact]
        public void RowsReadBackThroughEachKindOfCursor()
        {
            using (new TesFolder())
            using (var schema = Serve())
            {
                Write(schema, x =>
                {
                    Names.Insert(x, new Names.RowType(c, "c"));
                    Names.Insert(x, new Names.RowType(a, "a"));
                    Names.Insert(x, new Names.RowType(b, "b"));
                    Hierarchy.Insert(x, new Hierarchy.RowType(a, b));
                    Hierarchy.Insert(x, new Hierarchy.RowType(a, c));
                });
                using (var x = schema.ReadTransaction())
                {
                    // Rows were inserted as c, a, b, but the name index yields a, b, c.
                    Assert.Equal(new[] { "a", "b", "c" }, Names.name_(x).Select(r => r.name_));
                    Assert.Equal(b, Names.name_(x, "b").Single().cell_);
                    Assert.Empty(Names.name_(x, "d"));
                    // Hierarchy cursors narrow by leading key parts: no key gives both rows, a
                    // gives a's two children, b gives none, and a with c gives the one row.
                    Assert.Equal(2, Hierarchy.parent_child_(x).Count());
                    Assert.Equal(2, Hierarchy.parent_child_(x, a).Count());
                    Assert.Empty(Hierarchy.parent_child_(x, b));
                    Assert.Equal(c, Hierarchy.parent_child_(x, a, c).Single().child_);
                }
            }
        }

        [Fact]
        public void RejectedWritesLeaveTheTablesAsTheyWere()
        {
            using (new TesFolder())
            using (var schema = Serve())
            {
                Write(schema, x =>
                {
                    Names.Insert(x, new Names.RowType(a, "a"));
                    Names.Insert(x, new Names.RowType(b, "b"));
                    Hierarchy.Insert(x, new Hierarchy.RowType(a, b));
                });
                // Each change runs in its own transaction and must throw; the checks after the
                // loop show that none of them left a trace.
                var rejected = new Action<WriteTransaction>[]
                {
                    x => Names.Insert(x, new Names.RowType(c, "a")),            // duplicate key
                    x => Hierarchy.Insert(x, new Hierarchy.RowType(b, c)),      // reference to a cell without a name
                    x => Names.Delete(x, Names.name_(x, "b")),                  // b is still referred to
                    x => Names.Update(x, Names.name_(x, "none"), default(Names.RowType)), // no such row
                };
                foreach (var change in rejected)
                    Assert.Throws<ClientException>(() => Write(schema, change));
                Assert.Equal(new[] { "a", "b" }, Names_(schema));
                using (var x = schema.ReadTransaction())
                    Assert.Equal(b, Hierarchy.parent_child_(x).Single().child_);

                // Only one write transaction may be open at a time, and disposing this one without
                // Commit drops c.
                using (var x = schema.WriteTransaction())
                {
                    Names.Insert(x, new Names.RowType(c, "c"));
                    Assert.Throws<ClientException>(() => schema.WriteTransaction());
                }
                Assert.Equal(new[] { "a", "b" }, Names_(schema));
            }
        }

        [Fact]
        public void HandlersFireOncePerChangeAfterCommit()
        {
            using (new TesFolder())
            using (var schema = Serve())
            {
                var events = new List<string>();
                // Row handlers and the commit handler are registered before any write, so every
                // change below is seen.
                Names.AddInsertHandler(schema, r => events.Add("insert " + r.name_));
                Names.AddUpdateHandler(schema, (old, r) => events.Add("update " + old.name_ + ">" + r.name_));
                Names.AddDeleteHandler(schema, r => events.Add("delete " + r.name_));
                schema.AddCommitHandler(revision => events.Add("commit"));
                Write(schema, x =>
                {
                    Names.Insert(x, new Names.RowType(a, "a"));
                    Names.Insert(x, new Names.RowType(b, "b"));
                    // Handlers have not fired inside the transaction; they run only after Commit.
                    Assert.Empty(events);
                });
                Write(schema, x =>
                {
                    Names.Update(x, Names.name_(x, "a"), new Names.RowType(a, "z"));
                    Names.Delete(x, Names.name_(x, "b"));
                });
                // For each commit: one event per row change in the order made, then the commit
                // event.
                Assert.Equal(new[] { "insert a", "insert b", "commit", "update a>z", "delete b", "commit" }, events);
            }
        }

        [Fact]
        public void ChangesQueuedInAHandlerAreAppliedByTheNextTransaction()
        {
            using (new TesFolder())
            using (var schema = Serve())
            {
                // Captured by the handler, which queues into the transaction being committed.
                WriteTransaction committing = null;
                Exception nested = null;
                Names.AddInsertHandler(schema, r =>
                {
                    // Opening another write transaction from inside a handler throws; the
                    // exception is kept and checked after the commit.
                    nested = Record.Exception(() => schema.WriteTransaction());
                    // Queued only on b's insert, so the pending a-to-b row is added once; this
                    // commit does not apply it.
                    if (r.cell_ == b) Hierarchy.InsertPending(committing, new Hierarchy.RowType(a, b));
                });
                using (committing = schema.WriteTransaction())
                {
                    Names.Insert(committing, new Names.RowType(a, "a"));
                    Names.Insert(committing, new Names.RowType(b, "b"));
                    committing.Commit();
                }
                Assert.IsType<ClientException>(nested);
                using (var x = schema.ReadTransaction())
                    Assert.Empty(Hierarchy.parent_child_(x));
                // ApplyPending in a later transaction writes the queued row.
                Write(schema, x => Hierarchy.ApplyPending(x));
                using (var x = schema.ReadTransaction())
                    Assert.Equal(b, Hierarchy.parent_child_(x, a).Single().child_);
            }
        }

        [Fact]
        public void PersistentServerFindsItsRowsAgain()
        {
            using (new TesFolder())
            {
                // The first persistent server writes a and is disposed; a second one in the same
                // folder must find a beside its own b.
                using (var schema = Serve(persistent: true))
                    Write(schema, x => Names.Insert(x, new Names.RowType(a, "a")));
                using (var schema = Serve(persistent: true))
                {
                    Write(schema, x => Names.Insert(x, new Names.RowType(b, "b")));
                    using (var x = schema.ReadTransaction())
                        Assert.Equal(a, Names.name_(x, "a").Single().cell_);
                    Assert.Equal(new[] { "a", "b" }, Names_(schema));
                }
            }
        }

        /// Carries version 1.0 rows into version 1.1, upper-casing the names.
        sealed class UpperCase : SchemaConverter
        {
            readonly Schema from, to;

            /// <summary>
            /// The base arguments name version 1.0 as the source and 1.1 as the target, with the
            /// two schemas the data moves between.
            /// </summary>
            public UpperCase(Schema from, Schema to) : base(1, 0, 1, 1, from, to, false)
            {
                this.from = from;
                this.to = to;
            }

            public override bool Convert()
            {
                // The source schema is never connected, so the override is set before reading it.
                from.ReadTransactionPreconditionOverride = true;
                using (var r = from.ReadTransaction())
                    Write(to, x =>
                    {
                        // Each row is copied with its name upper-cased, so a's "a" becomes "A",
                        // all in one committed write to the target.
                        foreach (var row in Names.name_(r)) Names.Insert(x, new Names.RowType(row.cell_, row.name_.ToUpperInvariant()));
                    });
                return true;
            }
        }

        [Fact]
        public void OlderVersionDataIsConvertedAndUpgraded()
        {
            using (new TesFolder())
            {
                // Writes a at version 1.0 and closes, leaving 1.0 data in the folder.
                using (var schema = Serve(persistent: true, minor: 0))
                    Write(schema, x => Names.Insert(x, new Names.RowType(a, "a")));
                using (var schema = new Schema(false))
                {
                    // Connecting at 1.1 with a converter registered is expected to run it over the
                    // stored 1.0 rows, as the name "A" shows.
                    schema.AddConverter(new UpperCase(new Schema(false), schema));
                    schema.ConnectAsServer(new ConfigService(), true, 1, 1);
                    Assert.Equal(new[] { "A" }, Names_(schema));
                }
                // Upgrades the stored UCell%Config data to 2.0, and a server connecting at 2.0
                // still reads "A".
                PersistentUpgrader.Upgrade(new Schema(false), "UCell%Config", 2, 0);
                using (var schema = new Schema(false))
                {
                    schema.ConnectAsServer(new ConfigService(), true, 2, 0);
                    Assert.Equal(new[] { "A" }, Names_(schema));
                }
            }
        }

        [Fact]
        public void NarrowFollowsTheAssertedInheritance()
        {
            // The schema is built, and not kept, before any Narrow call.
            new Zaltario.UPerm.Config.Schema(true);
            var windows = new WindowsAuthenticatedUser(true);
            var plain = new User(true);

            var user = new User();
            // Narrowing to a derived WindowsAuthenticatedUser takes its Id, as does narrowing from
            // a plain UObject reference to the User it holds.
            user.Narrow(windows);
            Assert.Equal(windows.Id, user.Id);
            var fromObject = new User();
            fromObject.Narrow((UObject)plain);
            Assert.Equal(plain.Id, fromObject.Id);
            var notWindows = new WindowsAuthenticatedUser();
            // A plain User is not a WindowsAuthenticatedUser, so the narrowed object stays Nil,
            // while UObject accepts any object.
            notWindows.Narrow(plain);
            Assert.True(notWindows.Nil());
            var anything = new UObject();
            anything.Narrow(windows);
            Assert.False(anything.Nil());
        }
    }
}
