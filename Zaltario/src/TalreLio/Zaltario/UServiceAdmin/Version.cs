/*
 * Serializes a Version as three UInt32 values, major_, minor_ and build_, in that order. It reads
 * them back the same way, and the returning form fills its result through the out form.
 */
#pragma warning disable 1591

namespace TalreLio.Zaltario.UServiceAdmin {




public struct Version : global::Zaltario.UBase.IMarshaller<global::Zaltario.UServiceAdmin.Version>
{
   public void Marshall(global::System.IO.BinaryWriter sink,global::Zaltario.UServiceAdmin.Version value) { Marshall(sink,ref value); }
   public void Marshall(global::System.IO.BinaryWriter sink,ref global::Zaltario.UServiceAdmin.Version value)
   {
      // The order is major, then minor, then build. Unmarshall reads by position, so for example a
      // version 2.5.7 is written as 2, 5, 7 and read back into the same three fields.
      TalreLio.System.UInt32 _major_ = new TalreLio.System.UInt32();
      _major_.Marshall(sink,ref value.major_);
      TalreLio.System.UInt32 _minor_ = new TalreLio.System.UInt32();
      _minor_.Marshall(sink,ref value.minor_);
      TalreLio.System.UInt32 _build_ = new TalreLio.System.UInt32();
      _build_.Marshall(sink,ref value.build_);
   }

   /// <summary>
   /// Assigns all three fields of the out Version in write order, as C# requires before the method
   /// returns.
   /// </summary>
   public void Unmarshall(global::System.IO.BinaryReader source,out global::Zaltario.UServiceAdmin.Version value)
   {
      TalreLio.System.UInt32 _major_ = new TalreLio.System.UInt32();
      _major_.Unmarshall(source,out value.major_);
      TalreLio.System.UInt32 _minor_ = new TalreLio.System.UInt32();
      _minor_.Unmarshall(source,out value.minor_);
      TalreLio.System.UInt32 _build_ = new TalreLio.System.UInt32();
      _build_.Unmarshall(source,out value.build_);
   }

   public global::Zaltario.UServiceAdmin.Version Unmarshall(global::System.IO.BinaryReader source)
   {
      global::Zaltario.UServiceAdmin.Version result; Unmarshall(source,out result); return result;
   }
}
} // namespace
