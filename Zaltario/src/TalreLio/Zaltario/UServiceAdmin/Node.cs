/*
 * Writes a Node to a BinaryWriter as its Id followed by its DynamicType, and rebuilds one by
 * reading those two values back in the same order. The UBase Id and Symbol marshallers handle each
 * field, and the out form of Unmarshall simply returns the result of the returning form.
 */
#pragma warning disable 1591

namespace TalreLio.Zaltario.UServiceAdmin {




public struct Node : global::Zaltario.UBase.IMarshaller<global::Zaltario.UServiceAdmin.Node>
{
   public void Marshall(global::System.IO.BinaryWriter sink,global::Zaltario.UServiceAdmin.Node value) { Marshall(sink,ref value); }
   /// <summary>
   /// Both Marshall overloads end here. The reader takes fields by position, so this order, Id then
   /// DynamicType, must match Unmarshall below.
   /// </summary>
   public void Marshall(global::System.IO.BinaryWriter sink,ref global::Zaltario.UServiceAdmin.Node value)
   {
      TalreLio.Zaltario.UBase.Id _Id = new TalreLio.Zaltario.UBase.Id();
      TalreLio.Zaltario.UBase.Symbol _DynamicType = new TalreLio.Zaltario.UBase.Symbol();
      _Id.Marshall(sink,value.Id);
      _DynamicType.Marshall(sink,value.DynamicType);
   }

   public void Unmarshall(global::System.IO.BinaryReader source,out global::Zaltario.UServiceAdmin.Node value)
   {
   value = Unmarshall(source);
   }

   public global::Zaltario.UServiceAdmin.Node Unmarshall(global::System.IO.BinaryReader source)
   {
      global::Zaltario.UBase.Id id; global::Zaltario.UBase.Symbol dynamicType;
      TalreLio.Zaltario.UBase.Id _Id = new TalreLio.Zaltario.UBase.Id();
      TalreLio.Zaltario.UBase.Symbol _DynamicType = new TalreLio.Zaltario.UBase.Symbol();
      _Id.Unmarshall(source,out id);
      _DynamicType.Unmarshall(source,out dynamicType);
      // The third constructor argument is the fixed constant 53766315u and is not read from the
      // stream.
      return new global::Zaltario.UServiceAdmin.Node(id, dynamicType, 53766315u);
   }
}
} // namespace
