/*
 * Serializes a PackageDescriptor as vendor, then package, then its list of services. Each service
 * is handled by the ServiceDescriptor marshaller in this namespace, so a package's stream contains
 * every one of its service records in list order. Reading retraces the same three steps, and the
 * returning Unmarshall goes through the out overload.
 */
#pragma warning disable 1591

namespace TalreLio.Zaltario.UServiceAdmin.SiteConfig {




public struct PackageDescriptor : global::Zaltario.UBase.IMarshaller<global::Zaltario.UServiceAdmin.SiteConfig.PackageDescriptor>
{
   public void Marshall(global::System.IO.BinaryWriter sink,global::Zaltario.UServiceAdmin.SiteConfig.PackageDescriptor value) { Marshall(sink,ref value); }
   public void Marshall(global::System.IO.BinaryWriter sink,ref global::Zaltario.UServiceAdmin.SiteConfig.PackageDescriptor value)
   {
      TalreLio.System.String _vendor = new TalreLio.System.String();
      _vendor.Marshall(sink,ref value.vendor);
      TalreLio.System.String _package = new TalreLio.System.String();
      _package.Marshall(sink,ref value.package);
      // The list marshaller takes two type arguments: the element type and the marshaller for each
      // element. Here that marshaller is the ServiceDescriptor struct, so a change to that
      // struct's layout changes the layout of this list as well.
      TalreLio.System.Collections.Generic.List<global::Zaltario.UServiceAdmin.SiteConfig.ServiceDescriptor,TalreLio.Zaltario.UServiceAdmin.SiteConfig.ServiceDescriptor> _services = new TalreLio.System.Collections.Generic.List<global::Zaltario.UServiceAdmin.SiteConfig.ServiceDescriptor,TalreLio.Zaltario.UServiceAdmin.SiteConfig.ServiceDescriptor>();
      _services.Marshall(sink,ref value.services);
   }

   /// <summary>
   /// Reads vendor, package and services in the order Marshall wrote them. Every field of the out
   /// struct is assigned here, as C# requires before the method can return.
   /// </summary>
   public void Unmarshall(global::System.IO.BinaryReader source,out global::Zaltario.UServiceAdmin.SiteConfig.PackageDescriptor value)
   {
      TalreLio.System.String _vendor = new TalreLio.System.String();
      _vendor.Unmarshall(source,out value.vendor);
      TalreLio.System.String _package = new TalreLio.System.String();
      _package.Unmarshall(source,out value.package);
      TalreLio.System.Collections.Generic.List<global::Zaltario.UServiceAdmin.SiteConfig.ServiceDescriptor,TalreLio.Zaltario.UServiceAdmin.SiteConfig.ServiceDescriptor> _services = new TalreLio.System.Collections.Generic.List<global::Zaltario.UServiceAdmin.SiteConfig.ServiceDescriptor,TalreLio.Zaltario.UServiceAdmin.SiteConfig.ServiceDescriptor>();
      _services.Unmarshall(source,out value.services);
   }

   /// <summary>
   /// Returns the descriptor filled by the out overload.
   /// </summary>
   public global::Zaltario.UServiceAdmin.SiteConfig.PackageDescriptor Unmarshall(global::System.IO.BinaryReader source)
   {
      global::Zaltario.UServiceAdmin.SiteConfig.PackageDescriptor result; Unmarshall(source,out result); return result;
   }
}
} // namespace
