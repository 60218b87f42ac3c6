/*
 * Serializes a type-owns-shape row as owner_, then role_, then shape_. The two Symbols use the
 * UBase Symbol marshaller and the shape uses the USpatial Shape marshaller, and Unmarshall reads
 * them back in the same order.
 */
#pragma warning disable 1591

namespace TalreLio.Zaltario.USpatial.Ownership.TypeOwnsShape {




public struct RowType : global::Zaltario.UBase.IMarshaller<global::Zaltario.USpatial.Ownership.TypeOwnsShape.RowType>
{
   public void Marshall(global::System.IO.BinaryWriter sink,global::Zaltario.USpatial.Ownership.TypeOwnsShape.RowType value) { Marshall(sink,ref value); }
   /// <summary>
   /// The layout here matches the BaseTypeOwnsShape row field for field, so any change to the order
   /// must be made in Unmarshall below as well.
   /// </summary>
   public void Marshall(global::System.IO.BinaryWriter sink,ref global::Zaltario.USpatial.Ownership.TypeOwnsShape.RowType value)
   {
      TalreLio.Zaltario.UBase.Symbol _owner_ = new TalreLio.Zaltario.UBase.Symbol();
      _owner_.Marshall(sink,ref value.owner_);
      TalreLio.Zaltario.UBase.Symbol _role_ = new TalreLio.Zaltario.UBase.Symbol();
      _role_.Marshall(sink,ref value.role_);
      TalreLio.Zaltario.USpatial.Shape _shape_ = new TalreLio.Zaltario.USpatial.Shape();
      _shape_.Marshall(sink,ref value.shape_);
   }

   /// <summary>
   /// Reads owner_, role_ and shape_ into the out row in write order. Every field must be assigned
   /// before the method returns.
   /// </summary>
   public void Unmarshall(global::System.IO.BinaryReader source,out global::Zaltario.USpatial.Ownership.TypeOwnsShape.RowType value)
   {
      TalreLio.Zaltario.UBase.Symbol _owner_ = new TalreLio.Zaltario.UBase.Symbol();
      _owner_.Unmarshall(source,out value.owner_);
      TalreLio.Zaltario.UBase.Symbol _role_ = new TalreLio.Zaltario.UBase.Symbol();
      _role_.Unmarshall(source,out value.role_);
      TalreLio.Zaltario.USpatial.Shape _shape_ = new TalreLio.Zaltario.USpatial.Shape();
      _shape_.Unmarshall(source,out value.shape_);
   }

   public global::Zaltario.USpatial.Ownership.TypeOwnsShape.RowType Unmarshall(global::System.IO.BinaryReader source)
   {
      global::Zaltario.USpatial.Ownership.TypeOwnsShape.RowType result; Unmarshall(source,out result); return result;
   }
}
} // namespace
