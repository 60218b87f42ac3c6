/*
 * Serializes a ServiceName as three strings, vendor_, package_ and service_, written and read in
 * that order through the System String marshaller. The returning Unmarshall fills a local through
 * the out overload and hands it back.
 */
#pragma warning disable 1591

namespace TalreLio.Zaltario.UServiceAdmin {




public struct ServiceName : global::Zaltario.UBase.IMarshaller<global::Zaltario.UServiceAdmin.ServiceName>
{
   /// <summary>
   /// The by-value overload passes its own copy to the ref overload, so both overloads share a
   /// single write path.
   /// </summary>
   public void Marshall(global::System.IO.BinaryWriter sink,global::Zaltario.UServiceAdmin.ServiceName value) { Marshall(sink,ref value); }
   public void Marshall(global::System.IO.BinaryWriter sink,ref global::Zaltario.UServiceAdmin.ServiceName value)
   {
      TalreLio.System.String _vendor_ = new TalreLio.System.String();
      _vendor_.Marshall(sink,ref value.vendor_);
      TalreLio.System.String _package_ = new TalreLio.System.String();
      _package_.Marshall(sink,ref value.package_);
      TalreLio.System.String _service_ = new TalreLio.System.String();
      _service_.Marshall(sink,ref value.service_);
   }

   /// <summary>
   /// An out struct counts as assigned only once every field has been set. A field added to
   /// ServiceName therefore has to be read here as well, or this method will not compile.
   /// </summary>
   public void Unmarshall(global::System.IO.BinaryReader source,out global::Zaltario.UServiceAdmin.ServiceName value)
   {
      TalreLio.System.String _vendor_ = new TalreLio.System.String();
      _vendor_.Unmarshall(source,out value.vendor_);
      TalreLio.System.String _package_ = new TalreLio.System.String();
      _package_.Unmarshall(source,out value.package_);
      TalreLio.System.String _service_ = new TalreLio.System.String();
      _service_.Unmarshall(source,out value.service_);
   }

   public global::Zaltario.UServiceAdmin.ServiceName Unmarshall(global::System.IO.BinaryReader source)
   {
      global::Zaltario.UServiceAdmin.ServiceName result; Unmarshall(source,out result); return result;
   }
}
} // namespace
