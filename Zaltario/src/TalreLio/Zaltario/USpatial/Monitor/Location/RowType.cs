/*
 * Serializes a location row as the object, then its position, then a timestamp. It uses the UBase
 * UObject and Position marshallers and the System DateTime marshaller, and reads the three fields
 * back in the same order.
 */
#pragma warning disable 1591

namespace TalreLio.Zaltario.USpatial.Monitor.Location {




public struct RowType : global::Zaltario.UBase.IMarshaller<global::Zaltario.USpatial.Monitor.Location.RowType>
{
   public void Marshall(global::System.IO.BinaryWriter sink,global::Zaltario.USpatial.Monitor.Location.RowType value) { Marshall(sink,ref value); }
   public void Marshall(global::System.IO.BinaryWriter sink,ref global::Zaltario.USpatial.Monitor.Location.RowType value)
   {
      // The object comes first, then the position and then the time. Unmarshall reads them by
      // position, so these three steps and the three below must stay in matching order.
      TalreLio.Zaltario.UBase.UObject _object_ = new TalreLio.Zaltario.UBase.UObject();
      _object_.Marshall(sink,ref value.object_);
      TalreLio.Zaltario.UBase.Position _position_ = new TalreLio.Zaltario.UBase.Position();
      _position_.Marshall(sink,ref value.position_);
      TalreLio.System.DateTime _time_ = new TalreLio.System.DateTime();
      _time_.Marshall(sink,ref value.time_);
   }

   /// <summary>
   /// Sets object_, position_ and time_ of the out row in write order. Each field has to be
   /// assigned before the method returns.
   /// </summary>
   public void Unmarshall(global::System.IO.BinaryReader source,out global::Zaltario.USpatial.Monitor.Location.RowType value)
   {
      TalreLio.Zaltario.UBase.UObject _object_ = new TalreLio.Zaltario.UBase.UObject();
      _object_.Unmarshall(source,out value.object_);
      TalreLio.Zaltario.UBase.Position _position_ = new TalreLio.Zaltario.UBase.Position();
      _position_.Unmarshall(source,out value.position_);
      TalreLio.System.DateTime _time_ = new TalreLio.System.DateTime();
      _time_.Unmarshall(source,out value.time_);
   }

   public global::Zaltario.USpatial.Monitor.Location.RowType Unmarshall(global::System.IO.BinaryReader source)
   {
      global::Zaltario.USpatial.Monitor.Location.RowType result; Unmarshall(source,out result); return result;
   }
}
} // namespace
