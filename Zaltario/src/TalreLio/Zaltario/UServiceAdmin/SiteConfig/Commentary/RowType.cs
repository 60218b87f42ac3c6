/*
 * Serializes a commentary row as its time_ timestamp followed by its message_ string. It uses the
 * System DateTime and String marshallers and reads the two fields back in the same order.
 */
#pragma warning disable 1591

namespace TalreLio.Zaltario.UServiceAdmin.SiteConfig.Commentary {




public struct RowType : global::Zaltario.UBase.IMarshaller<global::Zaltario.UServiceAdmin.SiteConfig.Commentary.RowType>
{
   public void Marshall(global::System.IO.BinaryWriter sink,global::Zaltario.UServiceAdmin.SiteConfig.Commentary.RowType value) { Marshall(sink,ref value); }
   /// <summary>
   /// The timestamp is written first and the message second, and Unmarshall reads them by position.
   /// Swapping the two lines here without swapping them there would misread every row.
   /// </summary>
   public void Marshall(global::System.IO.BinaryWriter sink,ref global::Zaltario.UServiceAdmin.SiteConfig.Commentary.RowType value)
   {
      TalreLio.System.DateTime _time_ = new TalreLio.System.DateTime();
      _time_.Marshall(sink,ref value.time_);
      TalreLio.System.String _message_ = new TalreLio.System.String();
      _message_.Marshall(sink,ref value.message_);
   }

   /// <summary>
   /// Sets both fields of the out row; each field must be assigned before the method returns.
   /// </summary>
   public void Unmarshall(global::System.IO.BinaryReader source,out global::Zaltario.UServiceAdmin.SiteConfig.Commentary.RowType value)
   {
      TalreLio.System.DateTime _time_ = new TalreLio.System.DateTime();
      _time_.Unmarshall(source,out value.time_);
      TalreLio.System.String _message_ = new TalreLio.System.String();
      _message_.Unmarshall(source,out value.message_);
   }

   public global::Zaltario.UServiceAdmin.SiteConfig.Commentary.RowType Unmarshall(global::System.IO.BinaryReader source)
   {
      global::Zaltario.UServiceAdmin.SiteConfig.Commentary.RowType result; Unmarshall(source,out result); return result;
   }
}
} // namespace
