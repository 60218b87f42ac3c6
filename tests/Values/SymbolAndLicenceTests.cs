/*
 * Checks that symbol names are compared exactly, that a long symbol name is read back whole
 * without over-reading, and that licence times survive marshalling when the local zone is not UTC,
 * with the TZ variable restored afterwards.
 */
using Xunit;
using Zaltario.UBase;

namespace Zaltario.Tests.Values
{
    public class SymbolAndLicenceTests
    {
        [Fact]
        public void SymbolsOfDifferentNamesDiffer()
        {
            // A trailing null or a soft hyphen makes a different symbol, so names are neither
            // trimmed nor normalised.
            Assert.NotEqual(new Symbol("slip"), new Symbol("slip\0"));
            Assert.NotEqual(new Symbol("slip"), new Symbol("sl\u00ADip"));
            Assert.Equal("slip\0", new Symbol("slip\0").Name);
        }

        [Fact]
        public void LongSymbolsAreReadWhole()
        {
            var bytes = new MemoryStream();
            var w = new BinaryWriter(bytes);
            new Symbol(new string('x', 300)).Write(w);
            w.Write(12345);
            bytes.Position = 0;
            var r = new BinaryReader(bytes);
            Assert.Equal(300, Symbol.Read(r).Length);
            // The int written after the 300-character name must read back intact, showing
            // Symbol.Read stops exactly at the name's end.
            Assert.Equal(12345, r.ReadInt32());
        }

        [Fact]
        public void LicenceTimesSurviveARoundTripOutsideUtc()
        {
            var zone = Environment.GetEnvironmentVariable("TZ");
            try
            {
                Environment.SetEnvironmentVariable("TZ", "Asia/Tokyo");
                // TimeZoneInfo caches the local zone, so the cache is cleared for the new TZ value
                // to take effect, and again in the finally block.
                TimeZoneInfo.ClearCachedData();
                var licence = new License { Owner = "o", Application = "a", Host = "h", ValidFrom = new DateTime(2026, 3, 1, 12, 0, 0),
                    Capabilities = new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>("seats", "5") } };
                var back = MarshallingTests.RoundTrip<License, TalreLio.Zaltario.UBase.License>(licence);
                // The unset ValidTo comes back as the default DateTime.
                Assert.Equal(("o", "5", licence.ValidFrom, new DateTime()), (back.Owner, back.Capabilities[0].Value, back.ValidFrom, back.ValidTo));
                // Noon local time in a zone nine hours ahead of UTC passes through the ULong form
                // and converts to 03:00 UTC.
                Assert.Equal(new DateTime(2026, 3, 1, 3, 0, 0), License.ULongToDateTime(License.DateTimeToULong(new DateTime(2026, 3, 1, 12, 0, 0))).ToUniversalTime());
            }
            finally
            {
                Environment.SetEnvironmentVariable("TZ", zone);
                TimeZoneInfo.ClearCachedData();
            }
        }
    }
}
