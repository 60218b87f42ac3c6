/*
 * Writes and reads a UObject as two consecutive fields: first its Id, then its dynamic type
 * Symbol, each through a fresh marshaller of its own. The by-value and ref writing overloads share
 * one writing path. The returned-value and out reading overloads share one reading path. This
 * keeps the field order in one place per direction.
 */
namespace TalreLio.Zaltario.UBase {
    public struct Object : global::Zaltario.UBase.IMarshaller<global::Zaltario.UBase.UObject> 
    {
        public void Marshall(global::System.IO.BinaryWriter sink, global::Zaltario.UBase.UObject value)
        {
            Marshall(sink, ref value);
        }


        public void Marshall(global::System.IO.BinaryWriter sink, ref global::Zaltario.UBase.UObject value)
        {
            Id marshaller_id = new Id();
            Symbol marshaller_type = new Symbol();
            marshaller_id.Marshall(sink, value.Id);
            marshaller_type.Marshall(sink, value.DynamicType);
        }


        public void Unmarshall(global::System.IO.BinaryReader source, out global::Zaltario.UBase.UObject value)
        {
            value = Unmarshall(source);
        }


        public global::Zaltario.UBase.UObject Unmarshall(global::System.IO.BinaryReader source)
        {
            global::Zaltario.UBase.Id id;
            global::Zaltario.UBase.Symbol type;
            Id marshaller_id = new Id();
            Symbol marshaller_type = new Symbol();
            marshaller_id.Unmarshall(source, out id);
            marshaller_type.Unmarshall(source, out type);
            // Passes the same constant that USpatial.Cell passes when it converts itself to
            // UObject.
            return new global::Zaltario.UBase.UObject(id, type, 53766315u);
        }
    }
}
