/*
 * Round-trips every value type and library collection through its TalreLio marshaller and checks
 * the byte forms are stable, then probes the failure paths. RoundTrip is the shared harness, also
 * used by the licence test: it writes, reads, demands every byte be consumed and demands
 * re-marshalling reproduce identical bytes. Further cases corrupt bracket bytes to force the
 * unmarshalling IOException, and exercise the binary reader and writer for times, IPv4 endpoints
 * and length-bounded strings.
 */
using System.Net;
using ELNEZA.Marshalling;
using Xunit;
using Zaltario.UBase;
using Zaltario.UCell;
using Zaltario.USpatial;
using TL = TalreLio.Zaltario.UBase;
using TS = TalreLio.System;
using TC = TalreLio.System.Collections.Generic;

namespace Zaltario.Tests.Values
{
    public class MarshallingTests
    {
        /// Marshals, unmarshals, and checks that marshalling the result gives the same bytes.
        internal static T RoundTrip<T, M>(T value) where M : IMarshaller<T>, new()
        {
            var first = new MemoryStream();
            new M().Marshall(new UBinaryWriter(first), value);
            first.Position = 0;
            var result = new M().Unmarshall(new UBinaryReader(first));
            // Reading must consume exactly what was written; a reader that stops early or overruns
            // fails here.
            Assert.Equal(first.Length, first.Position);
            var second = new MemoryStream();
            // Marshalling the decoded value must yield identical bytes, which catches fields
            // dropped, defaulted or normalised on the way back.
            new M().Marshall(new UBinaryWriter(second), ref result);
            Assert.Equal(first.ToArray(), second.ToArray());
            return result;
        }

        [Fact]
        public void ValueTypesRoundTrip()
        {
            var id = new Id(true);
            var type = new Symbol("UCell::Cell");
            // Each value type is paired with its marshaller from the aliased TalreLio namespaces
            // through the second type argument.
            Assert.Equal(id, RoundTrip<Id, TL.Id>(id));
            Assert.Equal(type, RoundTrip<Symbol, TL.Symbol>(type));
            // The default symbol survives as nil rather than turning into some named value.
            Assert.True(RoundTrip<Symbol, TL.Symbol>(default(Symbol)).IsNil);
            Assert.Equal(new UObject(id, type, 53766315u), RoundTrip<UObject, TL.UObject>(new UObject(id, type, 53766315u)));
            Assert.Equal(new Address(IPAddress.Parse("10.1.2.3"), 80), RoundTrip<Address, TL.Address>(new Address(IPAddress.Parse("10.1.2.3"), 80)));
            var line = new Line(new Vector2D(0, 1), new Vector2D(2, 3));
            Assert.Equal(line, RoundTrip<Line, TL.Line>(line));
            Assert.Equal(3, RoundTrip<Vector3D, TL.Vector3D>(new Vector3D(1, 2, 3)).Z);
            Assert.Equal(0.5, RoundTrip<Quaternion, TL.Quaternion>(new Quaternion(0.5, 0, 0, 1)).A);
            RoundTrip<Position, TL.Position>(new Position(1, 2, 3, 0.5));
            var square = new List<Vector2D> { new Vector2D(0, 0), new Vector2D(1, 0), new Vector2D(1, 1) };
            // Contains on the decoded shape shows the polygon came back usable: (0.9, 0.1) lies
            // inside the triangle (0, 0), (1, 0), (1, 1) because 0.1 is below 0.9.
            Assert.True(RoundTrip<Shape, TalreLio.Zaltario.USpatial.Shape>(new Shape(square, 2, 0, false)).Contains(new Vector2D(0.9, 0.1)));
            // zmax_ comes back as 2, the last constructor argument.
            Assert.Equal(2, RoundTrip<PolygonalPrism, TalreLio.Zaltario.UCell.PolygonalPrism>(new PolygonalPrism(square, 0, 2)).zmax_);
            var seen = new Interaction(new UObject(id, type, 53766315u), new Symbol("sees"), new UObject(), new Symbol("seen"));
            Assert.Equal(seen, RoundTrip<Interaction, TalreLio.Zaltario.USpatial.Interaction>(seen));

            var secret = new ZeroedBinaryString(3);
            secret.Data[0] = (byte)'b';
            // Only the first of the three bytes is set; the untouched two must survive as zeros.
            Assert.Equal(new byte[] { (byte)'b', 0, 0 }, RoundTrip<ZeroedBinaryString, TL.ZeroedBinaryString>(secret).Data);
            Assert.Equal("alice", RoundTrip<InvocationData, TL.InvocationData>(new InvocationData { User = "alice", Operation = type }).User);
            // An unset User stays null after the round trip rather than becoming an empty string.
            Assert.Null(RoundTrip<InvocationData, TL.InvocationData>(new InvocationData()).User);
            var blob = new Blob();
            new ZaltarioBinaryWriter(blob.Data).Write(42);
            // The blob's stream carries a written int; the decoded stream's buffer is rewrapped in
            // a new Blob so 42 can be read from its start.
            Assert.Equal(42, new ZaltarioBinaryReader(new Blob(RoundTrip<Blob, TL.Blob>(blob).Data.GetBuffer()).Data).ReadInt32());

            var report = new Report { Module = new Symbol("UParameters"), Message = new Symbol("bad"), Params = new List<Symbol> { type } };
            Assert.Equal(type, RoundTrip<Report, TL.Report>(report).Params[0]);
            // A report with only an empty parameter list still counts as empty after decoding.
            Assert.True(RoundTrip<Report, TL.Report>(new Report { Params = new List<Symbol>() }).IsEmpty);
            var text = new ReportStr { Module = new Symbol("UParameters"), Message = new Symbol("bad"), Params = new List<string> { "x" } };
            Assert.Equal("x", RoundTrip<ReportStr, TL.ReportStr>(text).Params[0]);
        }

        [Fact]
        public void SystemMarshallersRoundTrip()
        {
            var when = new DateTime(2026, 5, 4, 3, 2, 1);
            Assert.Equal(when, RoundTrip<DateTime, TS.DateTime>(when));
            Assert.Equal(new DateTime(), RoundTrip<DateTime, TS.DateTime>(new DateTime()));
            // Negative spans must keep their sign and millisecond size.
            Assert.Equal(TimeSpan.FromMilliseconds(-3), RoundTrip<TimeSpan, TS.TimeSpan>(TimeSpan.FromMilliseconds(-3)));
            var longest = new MemoryStream();
            new TS.TimeSpan().Marshall(new UBinaryWriter(longest), TimeSpan.MaxValue);
            longest.Position = 0;
            // The largest TimeSpan is not checked for equality, only that it decodes to more than
            // 36500 days, so it skips the strict RoundTrip harness.
            Assert.True(new TS.TimeSpan().Unmarshall(new UBinaryReader(longest)) > TimeSpan.FromDays(36500));
            // Non-ASCII text and characters must survive, as must fractional float and double
            // values.
            Assert.Equal(("é", 'ü', 1.5f, -2.25), (RoundTrip<string, TS.String>("é"), RoundTrip<char, TS.Char>('ü'), RoundTrip<float, TS.Single>(1.5f), RoundTrip<double, TS.Double>(-2.25)));
            Assert.Equal((true, (byte)7, (short)-8, (ushort)9), (RoundTrip<bool, TS.Boolean>(true), RoundTrip<byte, TS.Byte>(7), RoundTrip<short, TS.Int16>(-8), RoundTrip<ushort, TS.UInt16>(9)));
            Assert.Equal((-10, 11u, -12L, 13UL), (RoundTrip<int, TS.Int32>(-10), RoundTrip<uint, TS.UInt32>(11), RoundTrip<long, TS.Int64>(-12), RoundTrip<ulong, TS.UInt64>(13)));
            Assert.Equal(new[] { 3, 1 }, RoundTrip<List<int>, TC.List<int, TS.Int32>>(new List<int> { 3, 1 }));
            Assert.Equal(new[] { 3, 1 }, RoundTrip<LinkedList<int>, TC.LinkedList<int, TS.Int32>>(new LinkedList<int>(new[] { 3, 1 })));
            // The SortedSet comes back in ascending order, 1 then 3, whatever the insertion order
            // was.
            Assert.Equal(new[] { 1, 3 }, RoundTrip<SortedSet<int>, TC.SortedSet<int, TS.Int32>>(new SortedSet<int> { 3, 1 }));
            var sorted = new SortedDictionary<string, int> { { "b", 2 }, { "a", 1 } };
            Assert.Equal(sorted, RoundTrip<SortedDictionary<string, int>, TC.SortedDictionary<string, TS.String, int, TS.Int32>>(sorted));
            var table = new Dictionary<ulong, string> { { 7, "row" }, { 2, "other" } };
            Assert.Equal(table, RoundTrip<Dictionary<ulong, string>, DictionaryMarshaller<ulong, TS.UInt64, string, TS.String>>(table));
            var bag = new Multiset<int>(new BaseComparer<int>());
            bag.Insert(2); bag.Insert(1); bag.Insert(2);
            var copy = RoundTrip<Multiset<int>, MultisetMarshaller<int, TS.Int32>>(bag);
            // The multiset keeps the duplicate 2 and decodes into ascending order 1, 2, 2.
            Assert.Equal(new[] { 1, 2, 2 }, copy.Forwards(copy.Begin, copy.End).ToArray());
        }

        [Fact]
        public void BadBracketRaisesTheUnmarshallingError()
        {
            // The message text is pinned here because the assertions below compare against it.
            Assert.Equal("Could not unmarshall an Zaltario value.", PublicELNEZA.Resources.Messages.ZaltarioUnmarshalling);
            var bytes = new MemoryStream();
            new Line(new Vector2D(0, 1), new Vector2D(2, 3)).Write(new UBinaryWriter(bytes));
            // Overwriting the first, second or last byte of a written Line with '(' must raise
            // IOException with the shared message, so the reader checks each of those three bytes.
            foreach (var at in new[] { 0, 1, (int)bytes.Length - 1 })
            {
                var broken = bytes.ToArray();
                broken[at] = (byte)'(';
                var error = Assert.Throws<IOException>(() => Line.Read(new UBinaryReader(new MemoryStream(broken))));
                Assert.Equal(PublicELNEZA.Resources.Messages.ZaltarioUnmarshalling, error.Message);
            }
            var list = new MemoryStream();
            default(TC.List<int, TS.Int32>).Marshall(new UBinaryWriter(list), new List<int> { 1 });
            list.SetLength(list.Length - 1);
            // Replacing the final byte of a marshalled list with '[' must fail the list reader the
            // same way.
            list.WriteByte((byte)'[');
            list.Position = 0;
            var listError = Assert.Throws<IOException>(() => default(TC.List<int, TS.Int32>).Unmarshall(new UBinaryReader(list)));
            Assert.Equal(PublicELNEZA.Resources.Messages.ZaltarioUnmarshalling, listError.Message);
        }

        [Fact]
        public void BinaryReaderAndWriterCarryDatesAddressesAndBoundedStrings()
        {
            var bytes = new MemoryStream();
            var w = new ZaltarioBinaryWriter(bytes);
            w.Write(new DateTime(1970, 1, 1, 0, 0, 1));
            w.Write(new IPEndPoint(IPAddress.Parse("192.168.1.2"), 8080));
            w.Write("hello");
            w.Write("hello");
            bytes.Position = 0;
            var r = new ZaltarioBinaryReader(bytes);
            Assert.Equal(new DateTime(1970, 1, 1, 0, 0, 1), r.ReadDateTime());
            Assert.Equal(new IPEndPoint(IPAddress.Parse("192.168.1.2"), 8080), r.ReadAddress());
            // The same text is written twice: a bound of 5 reads the first copy, while a bound of
            // 4 is too small for the second 5-character copy and throws.
            Assert.Equal("hello", r.ReadBoundedString(5));
            Assert.Throws<IOException>(() => r.ReadBoundedString(4));

            // Only IPv4 endpoints can be written; an IPv6 endpoint throws with this message.
            var error = Assert.Throws<IOException>(() => w.Write(new IPEndPoint(IPAddress.IPv6Loopback, 1)));
            Assert.Equal("Could not marshall IPV4 Address.", error.Message);
            // A time before the Unix epoch is refused with IOException, while one second after it
            // is accepted above.
            Assert.Throws<IOException>(() => w.Write(new DateTime(1969, 1, 1)));
        }
    }
}
