/*
 * Serializes a service State as six parts in turn: the service, its version, the cell, the node, a
 * status symbol and the backup time. It builds on the Service, Version and Node marshallers in
 * this namespace, the UCell Cell marshaller, and the UBase and System marshallers. Unmarshall
 * reads the same six parts in the same order.
 */
#pragma warning disable 1591

namespace TalreLio.Zaltario.UServiceAdmin {




public struct State : global::Zaltario.UBase.IMarshaller<global::Zaltario.UServiceAdmin.State>
{
   public void Marshall(global::System.IO.BinaryWriter sink,global::Zaltario.UServiceAdmin.State value) { Marshall(sink,ref value); }
   public void Marshall(global::System.IO.BinaryWriter sink,ref global::Zaltario.UServiceAdmin.State value)
   {
      // The Service marshaller writes the service's Id and DynamicType. On reading, it rebuilds
      // the service with its fixed constant third argument.
      TalreLio.Zaltario.UServiceAdmin.Service _service_ = new TalreLio.Zaltario.UServiceAdmin.Service();
      _service_.Marshall(sink,ref value.service_);
      TalreLio.Zaltario.UServiceAdmin.Version _version_ = new TalreLio.Zaltario.UServiceAdmin.Version();
      _version_.Marshall(sink,ref value.version_);
      // The cell goes through the UCell Cell marshaller, placed between the version and the node
      // in the stream.
      TalreLio.Zaltario.UCell.Cell _cell_ = new TalreLio.Zaltario.UCell.Cell();
      _cell_.Marshall(sink,ref value.cell_);
      // The node follows the same pattern as the service: Id and DynamicType are written, and the
      // constant is supplied again on reading.
      TalreLio.Zaltario.UServiceAdmin.Node _node_ = new TalreLio.Zaltario.UServiceAdmin.Node();
      _node_.Marshall(sink,ref value.node_);
      TalreLio.Zaltario.UBase.Symbol _status_ = new TalreLio.Zaltario.UBase.Symbol();
      _status_.Marshall(sink,ref value.status_);
      TalreLio.System.DateTime _backup_ = new TalreLio.System.DateTime();
      _backup_.Marshall(sink,ref value.backup_);
   }

   /// <summary>
   /// Reads the six parts back in the order Marshall wrote them. Each field of the out State must
   /// be set before the method returns.
   /// </summary>
   public void Unmarshall(global::System.IO.BinaryReader source,out global::Zaltario.UServiceAdmin.State value)
   {
      TalreLio.Zaltario.UServiceAdmin.Service _service_ = new TalreLio.Zaltario.UServiceAdmin.Service();
      _service_.Unmarshall(source,out value.service_);
      TalreLio.Zaltario.UServiceAdmin.Version _version_ = new TalreLio.Zaltario.UServiceAdmin.Version();
      _version_.Unmarshall(source,out value.version_);
      TalreLio.Zaltario.UCell.Cell _cell_ = new TalreLio.Zaltario.UCell.Cell();
      _cell_.Unmarshall(source,out value.cell_);
      TalreLio.Zaltario.UServiceAdmin.Node _node_ = new TalreLio.Zaltario.UServiceAdmin.Node();
      _node_.Unmarshall(source,out value.node_);
      TalreLio.Zaltario.UBase.Symbol _status_ = new TalreLio.Zaltario.UBase.Symbol();
      _status_.Unmarshall(source,out value.status_);
      TalreLio.System.DateTime _backup_ = new TalreLio.System.DateTime();
      _backup_.Unmarshall(source,out value.backup_);
   }

   public global::Zaltario.UServiceAdmin.State Unmarshall(global::System.IO.BinaryReader source)
   {
      global::Zaltario.UServiceAdmin.State result; Unmarshall(source,out result); return result;
   }
}
} // namespace
