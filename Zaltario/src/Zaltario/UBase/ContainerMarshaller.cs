using System.IO;

namespace Zaltario.UBase
{
    /// <summary>
    /// Marshals the values of a sorted container in order as TalreLio's List marshaller does: '[',
    /// the count as a uint, the values, ']'. Unmarshall inserts into the container it is given.
    /// </summary>
    public struct ContainerMarshaller<TContainer, TValue, TValueMarshaller>
        where TContainer : SortedContainer<TValue>
        where TValueMarshaller : IMarshaller<TValue>, new()
    {
        public void Marshall(BinaryWriter sink, ref TContainer container)
        {
            TValueMarshaller vm = new TValueMarshaller();
            sink.Write('[');
            sink.Write((uint)container.Count());
            for (Iterator<TValue> it = container.Begin; it.Neq(container.End); it.Increment())
                vm.Marshall(sink, it.Value);
            sink.Write(']');
        }

        public void Unmarshall(BinaryReader source, ref TContainer container)
        {
            TValueMarshaller vm = new TValueMarshaller();
            if (source.ReadChar() != '[')
                throw new IOException(PublicELNEZA.Resources.Messages.ZaltarioUnmarshalling);
            uint count = source.ReadUInt32();
            for (uint i = 0; i < count; ++i)
                container.Insert(vm.Unmarshall(source));
            if (source.ReadChar() != ']')
                throw new IOException(PublicELNEZA.Resources.Messages.ZaltarioUnmarshalling);
        }
    }
}
