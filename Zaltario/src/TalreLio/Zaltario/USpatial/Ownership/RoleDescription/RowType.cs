/*
 * Serializes a role-description row as a role_ Symbol followed by a description_ string, using the
 * UBase Symbol and System String marshallers. It reads the two fields back in the same order.
 */
#pragma warning disable 1591

namespace TalreLio.Zaltario.USpatial.Ownership.RoleDescription {




public struct RowType : global::Zaltario.UBase.IMarshaller<global::Zaltario.USpatial.Ownership.RoleDescription.RowType>
{
   public void Marshall(global::System.IO.BinaryWriter sink,global::Zaltario.USpatial.Ownership.RoleDescription.RowType value) { Marshall(sink,ref value); }
   public void Marshall(global::System.IO.BinaryWriter sink,ref global::Zaltario.USpatial.Ownership.RoleDescription.RowType value)
   {
      // The role is written first and its description second. Unmarshall depends on this order to
      // put each value into the right field.
      TalreLio.Zaltario.UBase.Symbol _role_ = new TalreLio.Zaltario.UBase.Symbol();
      _role_.Marshall(sink,ref value.role_);
      TalreLio.System.String _description_ = new TalreLio.System.String();
      _description_.Marshall(sink,ref value.description_);
   }

   /// <summary>
   /// Assigns role_ and then description_ of the out row. Both must be set before the method
   /// returns, so a new field would have to be read here too.
   /// </summary>
   public void Unmarshall(global::System.IO.BinaryReader source,out global::Zaltario.USpatial.Ownership.RoleDescription.RowType value)
   {
      TalreLio.Zaltario.UBase.Symbol _role_ = new TalreLio.Zaltario.UBase.Symbol();
      _role_.Unmarshall(source,out value.role_);
      TalreLio.System.String _description_ = new TalreLio.System.String();
      _description_.Unmarshall(source,out value.description_);
   }

   public global::Zaltario.USpatial.Ownership.RoleDescription.RowType Unmarshall(global::System.IO.BinaryReader source)
   {
      global::Zaltario.USpatial.Ownership.RoleDescription.RowType result; Unmarshall(source,out result); return result;
   }
}
} // namespace
