/*
 * Moves an Interaction between a BinaryWriter and a BinaryReader by handing each of its four
 * fields to the UObject or Symbol marshaller. The by-value Marshall and the returning Unmarshall
 * only forward to the ref and out forms. That leaves one method per direction where the layout is
 * defined.
 */
namespace TalreLio.Zaltario.USpatial
{
    /// <summary>
    /// Binary marshaller for Zaltario.USpatial.Interaction. The wire layout is the subject UObject,
    /// the subject role Symbol, the object UObject and then the object role Symbol.
    /// </summary>
    public struct Interaction : global::Zaltario.UBase.IMarshaller<global::Zaltario.USpatial.Interaction>
    {
        public void Marshall(
          global::System.IO.BinaryWriter sink,
          global::Zaltario.USpatial.Interaction value)
        {
            this.Marshall(sink, ref value);
        }

        /// <summary>
        /// The call order is the wire format: subject before object, and each role right after its
        /// own UObject. Reordering these calls without making the same change in the out Unmarshall
        /// would make the reader decode each later field from another field's bytes.
        /// </summary>
        public void Marshall(
          global::System.IO.BinaryWriter sink,
          ref global::Zaltario.USpatial.Interaction value)
        {
            TalreLio.Zaltario.UBase.UObject marshaller1 = new TalreLio.Zaltario.UBase.UObject();
            marshaller1.Marshall(sink, ref value.subject_);
            TalreLio.Zaltario.UBase.Symbol marshaller2 = new TalreLio.Zaltario.UBase.Symbol();
            marshaller2.Marshall(sink, ref value.subject_role_);
            TalreLio.Zaltario.UBase.UObject marshaller3 = new TalreLio.Zaltario.UBase.UObject();
            marshaller3.Marshall(sink, ref value.object_);
            TalreLio.Zaltario.UBase.Symbol marshaller4 = new TalreLio.Zaltario.UBase.Symbol();
            marshaller4.Marshall(sink, ref value.object_role_);
        }

        public void Unmarshall(
          global::System.IO.BinaryReader source,
          out global::Zaltario.USpatial.Interaction value)
        {
            // Assigns the four fields through out arguments in writing order; once all of them are
            // set, value is definitely assigned when the method returns.
            TalreLio.Zaltario.UBase.UObject marshaller1 = new TalreLio.Zaltario.UBase.UObject();
            marshaller1.Unmarshall(source, out value.subject_);
            TalreLio.Zaltario.UBase.Symbol marshaller2 = new TalreLio.Zaltario.UBase.Symbol();
            marshaller2.Unmarshall(source, out value.subject_role_);
            TalreLio.Zaltario.UBase.UObject marshaller3 = new TalreLio.Zaltario.UBase.UObject();
            marshaller3.Unmarshall(source, out value.object_);
            TalreLio.Zaltario.UBase.Symbol marshaller4 = new TalreLio.Zaltario.UBase.Symbol();
            marshaller4.Unmarshall(source, out value.object_role_);
        }

        /// <summary>
        /// Returns the Interaction instead of filling an out parameter, reading the same four
        /// fields as the out overload.
        /// </summary>
        public global::Zaltario.USpatial.Interaction Unmarshall(
          global::System.IO.BinaryReader source)
        {
            global::Zaltario.USpatial.Interaction interaction;
            this.Unmarshall(source, out interaction);
            return interaction;
        }
    }
}
