/*
 * Serializes a multicast address row as three consecutive fields: name_ as a string, address_
 * through the UBase Address marshaller, and accessed_ as a DateTime. The out-parameter Unmarshall
 * reads the fields straight into the result in that same order. The returning Unmarshall only
 * wraps it, so both read paths consume exactly the bytes the writer produced. A change to field
 * order or encoding has to be made in Marshall and Unmarshall together.
 */
using System;
using System.IO;

namespace TalreLio.Zaltario.UMulticast.Assigned.MulticastAddress
{
    /// <summary>
    /// Marshaller structure for the Zaltario.UMulticast.Assigned.MulticastAddress.RowType value type.
    /// Use these structures to marshall variables of type Zaltario.UMulticast.Assigned.MulticastAddress.RowType.
    /// </summary>
    public struct RowType : global::Zaltario.UBase.IMarshaller<global::Zaltario.UMulticast.Assigned.MulticastAddress.RowType>
    {
        public void Marshall(BinaryWriter sink, global::Zaltario.UMulticast.Assigned.MulticastAddress.RowType value)
        {
            this.Marshall(sink, ref value);
        }
        public void Marshall(BinaryWriter sink, ref global::Zaltario.UMulticast.Assigned.MulticastAddress.RowType value)
        {
            global::TalreLio.System.String cname_ = new global::TalreLio.System.String();
            cname_.Marshall(sink, ref value.name_);
            global::TalreLio.Zaltario.UBase.Address caddress_ = new global::TalreLio.Zaltario.UBase.Address();
            caddress_.Marshall(sink, ref value.address_);
            global::TalreLio.System.DateTime caccessed_ = new global::TalreLio.System.DateTime();
            caccessed_.Marshall(sink, ref value.accessed_);
        }

        /// <summary>
        /// Assigning each field through its own out argument is what lets the out struct count as
        /// definitely assigned. A fresh marshaller is created for each field, and the fields are
        /// read in write order.
        /// </summary>
        public void Unmarshall(BinaryReader source, out global::Zaltario.UMulticast.Assigned.MulticastAddress.RowType value)
        {
            global::TalreLio.System.String cname_ = new global::TalreLio.System.String();
            cname_.Unmarshall(source, out value.name_);
            global::TalreLio.Zaltario.UBase.Address caddress_ = new global::TalreLio.Zaltario.UBase.Address();
            caddress_.Unmarshall(source, out value.address_);
            global::TalreLio.System.DateTime caccessed_ = new global::TalreLio.System.DateTime();
            caccessed_.Unmarshall(source, out value.accessed_);
        }
    
        public global::Zaltario.UMulticast.Assigned.MulticastAddress.RowType Unmarshall(BinaryReader source)
        {
            global::Zaltario.UMulticast.Assigned.MulticastAddress.RowType value;
            this.Unmarshall(source, out value);
            return value;
        }
    }
}
