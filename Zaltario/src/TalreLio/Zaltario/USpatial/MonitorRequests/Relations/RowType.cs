/*
 * Serializes a monitor-request relation row as three Symbols, container_, contained_ and
 * application_, in that order. It reads them back in the same order through the UBase Symbol
 * marshaller.
 */
#pragma warning disable 1591

namespace TalreLio.Zaltario.USpatial.MonitorRequests.Relations {




public struct RowType : global::Zaltario.UBase.IMarshaller<global::Zaltario.USpatial.MonitorRequests.Relations.RowType>
{
   public void Marshall(global::System.IO.BinaryWriter sink,global::Zaltario.USpatial.MonitorRequests.Relations.RowType value) { Marshall(sink,ref value); }
   public void Marshall(global::System.IO.BinaryWriter sink,ref global::Zaltario.USpatial.MonitorRequests.Relations.RowType value)
   {
      TalreLio.Zaltario.UBase.Symbol _container_ = new TalreLio.Zaltario.UBase.Symbol();
      _container_.Marshall(sink,ref value.container_);
      TalreLio.Zaltario.UBase.Symbol _contained_ = new TalreLio.Zaltario.UBase.Symbol();
      _contained_.Marshall(sink,ref value.contained_);
      // Application is the third symbol. It is what separates this row's layout from the
      // two-symbol Ownership relation row, so a stream of one kind cannot be read as the other.
      TalreLio.Zaltario.UBase.Symbol _application_ = new TalreLio.Zaltario.UBase.Symbol();
      _application_.Marshall(sink,ref value.application_);
   }

   /// <summary>
   /// Assigns container_, contained_ and application_ of the out row in write order. Every field
   /// must be set before the method returns.
   /// </summary>
   public void Unmarshall(global::System.IO.BinaryReader source,out global::Zaltario.USpatial.MonitorRequests.Relations.RowType value)
   {
      TalreLio.Zaltario.UBase.Symbol _container_ = new TalreLio.Zaltario.UBase.Symbol();
      _container_.Unmarshall(source,out value.container_);
      TalreLio.Zaltario.UBase.Symbol _contained_ = new TalreLio.Zaltario.UBase.Symbol();
      _contained_.Unmarshall(source,out value.contained_);
      TalreLio.Zaltario.UBase.Symbol _application_ = new TalreLio.Zaltario.UBase.Symbol();
      _application_.Unmarshall(source,out value.application_);
   }

   public global::Zaltario.USpatial.MonitorRequests.Relations.RowType Unmarshall(global::System.IO.BinaryReader source)
   {
      global::Zaltario.USpatial.MonitorRequests.Relations.RowType result; Unmarshall(source,out result); return result;
   }
}
} // namespace
