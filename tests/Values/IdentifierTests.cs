/*
 * Covers identity values: fresh Ids are distinct, increasing, 27 characters as text and parse
 * back; Symbols are equal by name and ordered by construction; object handles come from a type and
 * an id; addresses order as text but compare by value.
 */
using System.Net;
using Xunit;
using Zaltario.UBase;
using Zaltario.UCell;

namespace Zaltario.Tests.Values
{
    public class IdentifierTests
    {
        [Fact]
        public void IdsAreUniqueOrderedAndPrintable()
        {
            Id a = new Id(true), b = new Id(true), parsed = new Id();
            Assert.True(a < b && a != b && !a.IsNil() && new Id(false).IsNil());
            Assert.Equal(27, a.ToString().Length);
            parsed.FromString(b.ToString());
            Assert.Equal(b, parsed);
            parsed.FromString("1");
            // Parsing the short text "1" fills only the last of the five indexed parts, leaving
            // the rest zero.
            Assert.Equal(new uint[] { 0, 0, 0, 0, 1 }, Enumerable.Range(0, 5).Select(parsed.Index));
        }

        [Fact]
        public void SymbolsAreInternedAndOrderedByFirstUse()
        {
            var later = new Symbol("identifier-test-zz");
            var earlier = new Symbol("identifier-test-aa");
            Assert.Equal(later, new Symbol("identifier-test-" + "zz"));
            // The "zz" symbol was constructed first here, so it sorts below "aa" despite the
            // names.
            Assert.True(later < earlier);
            // The empty name and the default value are the same nil symbol, whose Name is empty
            // rather than null.
            Assert.True(new Symbol("").IsNil && default(Symbol).IsNil && default(Symbol) == new Symbol(""));
            Assert.Equal("", default(Symbol).Name);
        }

        [Fact]
        public void ObjectHandlesComeFromIdsTypesAndTheCommandLine()
        {
            var id = new Id(true);
            var handle = CommandLine.Object(new[] { "UCell::Cell", id.ToString() });
            Assert.Equal((id, new Symbol("UCell::Cell")), (handle.Id, handle.DynamicType));
            Assert.Equal("[UCell::Cell:" + id + "]", handle.ToString());
            // A type with no id gives a nil handle instead of throwing.
            Assert.True(CommandLine.Object(new[] { "UCell::Cell" }).Nil());
            Assert.True(new UObject(id, new Symbol("x"), 1u).Nil());
            var unique = new UObject();
            unique.Unique();
            Assert.Equal(new Symbol("UBase::Object"), unique.DynamicType);
        }

        [Fact]
        public void AddressesOrderByTextAndEqualByValue()
        {
            // Ports compare as text, so "10" sorts before "9"; equality still treats a parsed
            // loopback address as the same value.
            Assert.True(new Address(IPAddress.Loopback, 10) < new Address(IPAddress.Loopback, 9));
            Assert.Equal(new Address(IPAddress.Loopback, 9), new Address(IPAddress.Parse("127.0.0.1"), 9));
        }
    }
}
