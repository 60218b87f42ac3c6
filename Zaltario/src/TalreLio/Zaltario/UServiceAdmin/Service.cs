/*
 * Writes a Service to a BinaryWriter as its Id followed by its DynamicType, and rebuilds one by
 * reading those two values back in the same order. The UBase Id and Symbol marshallers do the
 * per-field work, and the out form of Unmarshall just returns the result of the returning form.
 */
#pragma warning disable 1591

namespace TalreLio.Zaltario.UServiceAdmin {




public struct Service : global::Zaltario.UBase.IMarshaller<global::Zaltario.UServiceAdmin.Service>
{
   public void Marshall(global::System.IO.BinaryWriter sink,global::Zaltario.UServiceAdmin.Service value) { Marshall(sink,ref value); }
   /// <summary>
   /// The by-value overload forwards here, so there is one write path. Unmarshall reads fields by
   /// position, so Id must stay first and DynamicType second.
   /// </summary>
   public void Marshall(global::System.IO.BinaryWriter sink,ref global::Zaltario.UServiceAdmin.Service value)
   {
      TalreLio.Zaltario.UBase.Id _Id = new TalreLio.Zaltario.UBase.Id();
      TalreLio.Zaltario.UBase.Symbol _DynamicType = new TalreLio.Zaltario.UBase.Symbol();
      _Id.Marshall(sink,value.Id);
      _DynamicType.Marshall(sink,value.DynamicType);
   }

   public void Unmarshall(global::System.IO.BinaryReader source,out global::Zaltario.UServiceAdmin.Service value)
   {
   value = Unmarshall(source);
   }

   public global::Zaltario.UServiceAdmin.Service Unmarshall(global::System.IO.BinaryReader source)
   {
      global::Zaltario.UBase.Id id; global::Zaltario.UBase.Symbol dynamicType;
      TalreLio.Zaltario.UBase.Id _Id = new TalreLio.Zaltario.UBase.Id();
      TalreLio.Zaltario.UBase.Symbol _DynamicType = new TalreLio.Zaltario.UBase.Symbol();
      _Id.Unmarshall(source,out id);
      _DynamicType.Unmarshall(source,out dynamicType);
      // The third constructor argument is the fixed constant 53766315u; it never comes from the
      // stream.
      return new global::Zaltario.UServiceAdmin.Service(id, dynamicType, 53766315u);
   }
}
} // namespace
