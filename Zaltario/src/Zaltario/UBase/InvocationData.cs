using System.IO;

namespace Zaltario.UBase
{
    /// <summary>
    /// What a remote call carries about its caller. The client sets User; the server sets
    /// Operation after reading the call, so only User travels.
    /// </summary>
    public class InvocationData
    {
        public string User { get; set; }
        public Symbol Operation { get; set; }

        /// <summary>
        /// '[', whether a user follows, the user, ']'.
        /// </summary>
        public static InvocationData Read(BinaryReader reader)
        {
            if (reader.ReadChar() != '[')
                throw new IOException(PublicELNEZA.Resources.Messages.ZaltarioUnmarshalling);
            InvocationData result = new InvocationData();
            if (reader.ReadBoolean())
                result.User = reader.ReadString();
            if (reader.ReadChar() != ']')
                throw new IOException(PublicELNEZA.Resources.Messages.ZaltarioUnmarshalling);
            return result;
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write('[');
            writer.Write(User != null);
            if (User != null)
                writer.Write(User);
            writer.Write(']');
        }
    }
}
