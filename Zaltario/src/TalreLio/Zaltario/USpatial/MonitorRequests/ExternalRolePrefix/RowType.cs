/*
 * Serializes an external-role-prefix row, whose only field prefix_ is written and read as one
 * string through the System String marshaller.
 */
#pragma warning disable 1591

namespace TalreLio.Zaltario.USpatial.MonitorRequests.ExternalRolePrefix {




public struct RowType : global::Zaltario.UBase.IMarshaller<global::Zaltario.USpatial.MonitorRequests.ExternalRolePrefix.RowType>
{
   public void Marshall(global::System.IO.BinaryWriter sink,global::Zaltario.USpatial.MonitorRequests.ExternalRolePrefix.RowType value) { Marshall(sink,ref value); }
   public void Marshall(global::System.IO.BinaryWriter sink,ref global::Zaltario.USpatial.MonitorRequests.ExternalRolePrefix.RowType value)
   {
      TalreLio.System.String _prefix_ = new TalreLio.System.String();
      _prefix_.Marshall(sink,ref value.prefix_);
   }

   /// <summary>
   /// Reads prefix_ into the out row. As the only field, this single read fully assigns the struct,
   /// so any added field must also be read here.
   /// </summary>
   public void Unmarshall(global::System.IO.BinaryReader source,out global::Zaltario.USpatial.MonitorRequests.ExternalRolePrefix.RowType value)
   {
      TalreLio.System.String _prefix_ = new TalreLio.System.String();
      _prefix_.Unmarshall(source,out value.prefix_);
   }

   public global::Zaltario.USpatial.MonitorRequests.ExternalRolePrefix.RowType Unmarshall(global::System.IO.BinaryReader source)
   {
      global::Zaltario.USpatial.MonitorRequests.ExternalRolePrefix.RowType result; Unmarshall(source,out result); return result;
   }
}
} // namespace
