using System.IO;

namespace Zaltario.UBase
{
    /// Writes and reads values of one type on a binary stream.
    public interface IMarshaller<T>
    {
        void Marshall(BinaryWriter sink, T value);
        void Marshall(BinaryWriter sink, ref T value);
        void Unmarshall(BinaryReader source, out T value);
        T Unmarshall(BinaryReader source);
    }
}
