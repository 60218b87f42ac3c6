/*
 * Serializes an automatic-deployment row, whose only field is the enabled_ flag. The flag is
 * written and read as a single value through the System Boolean marshaller.
 */
#pragma warning disable 1591

namespace TalreLio.Zaltario.UServiceAdmin.SiteConfig.AutomaticDeployment {




public struct RowType : global::Zaltario.UBase.IMarshaller<global::Zaltario.UServiceAdmin.SiteConfig.AutomaticDeployment.RowType>
{
   public void Marshall(global::System.IO.BinaryWriter sink,global::Zaltario.UServiceAdmin.SiteConfig.AutomaticDeployment.RowType value) { Marshall(sink,ref value); }
   public void Marshall(global::System.IO.BinaryWriter sink,ref global::Zaltario.UServiceAdmin.SiteConfig.AutomaticDeployment.RowType value)
   {
      TalreLio.System.Boolean _enabled_ = new TalreLio.System.Boolean();
      _enabled_.Marshall(sink,ref value.enabled_);
   }

   /// <summary>
   /// Fills the out row directly. Because enabled_ is its only field, this one read assigns the
   /// whole struct; a new field would also have to be read here.
   /// </summary>
   public void Unmarshall(global::System.IO.BinaryReader source,out global::Zaltario.UServiceAdmin.SiteConfig.AutomaticDeployment.RowType value)
   {
      TalreLio.System.Boolean _enabled_ = new TalreLio.System.Boolean();
      _enabled_.Unmarshall(source,out value.enabled_);
   }

   /// <summary>
   /// Builds the row through the out overload and returns the filled copy.
   /// </summary>
   public global::Zaltario.UServiceAdmin.SiteConfig.AutomaticDeployment.RowType Unmarshall(global::System.IO.BinaryReader source)
   {
      global::Zaltario.UServiceAdmin.SiteConfig.AutomaticDeployment.RowType result; Unmarshall(source,out result); return result;
   }
}
} // namespace
