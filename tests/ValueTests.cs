/*
 * Checks that a MAC parses lower-case hex and prints it upper-case with colons, that five groups
 * or a three-digit group give the shared Nil instance, and that binary write and read round-trip.
 */
using System.IO;
using Xunit;
using Zaltario.UBase;

namespace Zaltario.Tests
{
    public class ValueTests
    {
        [Fact]
        public void MacParsesFormatsAndRoundTrips()
        {
            var mac = MAC.Parse("0a:1b:2c:3d:4e:5f");
            Assert.Equal("0A:1B:2C:3D:4E:5F", mac.ToString());
            Assert.Same(MAC.Nil, MAC.Parse("0a:1b:2c:3d:4e"));
            Assert.Same(MAC.Nil, MAC.Parse("0a:1b:2c:3d:4e:1ff"));

            var stream = new MemoryStream();
            mac.Write(new BinaryWriter(stream));
            stream.Position = 0;
            Assert.Equal(mac, MAC.Read(new BinaryReader(stream)));
        }
    }
}
