/*
 * Serializes an ownership relation row as two UBase Symbols, container_ then contained_. It reads
 * them back in that order.
 */
#pragma warning disable 1591

namespace TalreLio.Zaltario.USpatial.Ownership.Relations {




public struct RowType : global::Zaltario.UBase.IMarshaller<global::Zaltario.USpatial.Ownership.Relations.RowType>
{
   public void Marshall(global::System.IO.BinaryWriter sink,global::Zaltario.USpatial.Ownership.Relations.RowType value) { Marshall(sink,ref value); }
   /// <summary>
   /// Container goes before contained. Unmarshall reads by position, so swapping these lines alone
   /// would exchange the two symbols of each row that is read back.
   /// </summary>
   public void Marshall(global::System.IO.BinaryWriter sink,ref global::Zaltario.USpatial.Ownership.Relations.RowType value)
   {
      TalreLio.Zaltario.UBase.Symbol _container_ = new TalreLio.Zaltario.UBase.Symbol();
      _container_.Marshall(sink,ref value.container_);
      TalreLio.Zaltario.UBase.Symbol _contained_ = new TalreLio.Zaltario.UBase.Symbol();
      _contained_.Marshall(sink,ref value.contained_);
   }

   /// <summary>
   /// Sets both fields of the out row in write order, as C# requires before the method returns.
   /// </summary>
   public void Unmarshall(global::System.IO.BinaryReader source,out global::Zaltario.USpatial.Ownership.Relations.RowType value)
   {
      TalreLio.Zaltario.UBase.Symbol _container_ = new TalreLio.Zaltario.UBase.Symbol();
      _container_.Unmarshall(source,out value.container_);
      TalreLio.Zaltario.UBase.Symbol _contained_ = new TalreLio.Zaltario.UBase.Symbol();
      _contained_.Unmarshall(source,out value.contained_);
   }

   public global::Zaltario.USpatial.Ownership.Relations.RowType Unmarshall(global::System.IO.BinaryReader source)
   {
      global::Zaltario.USpatial.Ownership.Relations.RowType result; Unmarshall(source,out result); return result;
   }
}
} // namespace
