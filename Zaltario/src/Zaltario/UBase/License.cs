using System;
using System.Collections.Generic;
using System.IO;

namespace Zaltario.UBase
{
    /*F:
 *
 * [[text: Licenses]]
 *
 * This is the license data structure. It is to be interpreted as a
 *default lease on a variety of services, {\it capabilities}, for the
 *owner. The application to whom the license is granted (and also
 *whether the license is granted at all) may depend on the particular
 *application that requests the particular license, the host it is run on
 *and the user who is logged in.  Generally speaking, the licensing
 *system is highly flexible in how it grants licenses.  The license can
 *contain several key-value pairs, denoted here as \meta {PI} {\subsc n}
 *and \meta {PV} {\subsd n} respectively.
 *
 * (We are aware that this can cause confusion with the modules\ldots)
 *
 *The Licensing mechanism is described in more detail in the entry on
 *\link{Licenser}{referred.UBase.Licenser} below.
 */
    public class License
    {
        /*"#references #ref:License #label:referring"*/

        /*F:
 * [[matrix]]
 */
        private String owner;
        /*F:!
 * [[end matrix]]
 */

        /*F:
 * [[matrix]]
 */
        private String application;
        /*F:!
 * [[end matrix]]
 */

        /*F:
 * [[matrix]]
 */
        private String host;
        /*F:!
 * [[end matrix]]
 */

        /*F:
 * [[matrix]]
 */
        private ulong validFrom;
        /*F:!
 * [[end matrix]]
 */

        /*F:
 * [[matrix]]
 */
        private ulong validTo;
        /*F:!
 * [[end matrix]]
 */

        /*F:
 * [[matrix]]
 */
        private List<KeyValuePair<string, string>> capabilities;
        /*F:!
 * [[end matrix]]
 */

        /*F:
 * [[matrix]]
 * #references #ref:License::owner #label:ownstring
 */
        public String Owner
        {
            /*"#references #ref:License::owner #label:ownstring"*/
            get {
                return owner;
            }
            /*"#references #ref:License::owner #label:ownstring"*/
            set {
                owner = value;
            }
        }
        /*F:!
 * [[end matrix]]
 */

        /*F:
 * [[matrix]]
 * #references #ref:License::application #label:appstring
 */
        public String Application
        {
            /*"#references #ref:License::application #label:appstring"*/
            get {
                return application;
            }
            /*"#references #ref:License::application #label:appstring"*/
            set {
                application = value;
            }
        }
        /*F:!
 * [[end matrix]]
 */

        /*F:
 * [[matrix]]
 * #references #ref:License::host #label:hoststring
 */
        public String Host
        {
            /*"#references #ref:License::host #label:hoststring"*/
            get {
                return host;
            }
            /*"#references #ref:License::host #label:hoststring"*/
            set {
                host = value;
            }
        }
        /*F:!
 * [[end matrix]]
 */

        /*F:
 * [[matrix]]
 * #references #ref:License::validtime #label:validstarttime
 */
        public DateTime ValidFrom
        {
            /*"#references #ref:License::validtime #label:validstarttime"*/
            get {
                return ULongToDateTime (validFrom);
            }
            /*"#references #ref:License::validtime #label:validstarttime"*/
            set {
                validFrom = DateTimeToULong (value);
            }
        }
        /*F:!
 * [[end matrix]]
 */

        /*F:
 * [[matrix]]
 * #references #ref:License::validtime #label:validendtime
 */
        public DateTime ValidTo
        {
            /*"#references #ref:License::validtime #label:validendtime"*/
            get {
                return ULongToDateTime (validTo);
            }
            /*"#references #ref:License::validtime #label:validendtime"*/
            set {
                validTo = DateTimeToULong (value);
            }
        }
        /*F:!
 * [[end matrix]]
 */

        /*F:
 * [[matrix]]
 * #references #ref:License::capabilities #label:capabilitieslist
 */
        public List<KeyValuePair<string, string>> Capabilities
        {
            /*"#references #ref:License::capabilities #label:capabilitieslist"*/
            get {
                return capabilities;
            }
            /*"#references #ref:License::capabilities #label:capabilitieslist"*/
            set {
                capabilities = value;
            }
        }
        /*F:!
 * [[end matrix]]
 */
        private static TalreLio.System.Collections.Generic.List<KeyValuePair<String, String>, TalreLio.System.Collections.Generic.KeyValuePair<String, TalreLio.System.String, String, TalreLio.System.String>>
            capabilitiesMarshaller;

        /*F:
 * [[refer(License::application) function]]
 */
        public static License Read(BinaryReader reader)
        {
            // The stream form is '[', owner, application, host, validFrom, validTo, the capability
            // list, ']'; Write must emit the same order or Read will fail.
            License ret = new License();
            // A missing opening bracket means the stream is not positioned at a license, so
            // reading stops before any field is trusted.
            if (reader.ReadChar() != '[')
            {
                throw new IOException(PublicELNEZA.Resources.Messages.ZaltarioUnmarshalling) ;
            }
            ret.owner = reader.ReadString();
            ret.application = reader.ReadString();
            ret.host = reader.ReadString();
            ret.validFrom = reader.ReadUInt64();
            ret.validTo = reader.ReadUInt64();
            // The capability list is length-prefixed by the marshaller, so the closing bracket
            // check below only succeeds if that count matched the entries written.
            capabilitiesMarshaller.Unmarshall(reader, out ret.capabilities);
            if (reader.ReadChar() != ']')
            {
                throw new System.IO.IOException(PublicELNEZA.Resources.Messages.ZaltarioUnmarshalling);
            }
            return ret;
        }
        /*F:!
 * [[end function]]
 */

        /*F:
 * [[refer(License::application) function]]
 */
        public void Write(BinaryWriter writer)
        {
            writer.Write('[');
            writer.Write(owner);
            writer.Write(application);
            writer.Write(host);
            // Times travel as the raw unsigned nanosecond counts, not as DateTime values; 0 means
            // unset.
            writer.Write(validFrom);
            writer.Write(validTo);
            capabilitiesMarshaller.Marshall(writer, capabilities);
            writer.Write(']');
        }
        /*F:!
 * [[end function]]
 */

        /*F:
 * [[refer(License::application) function]]
 */
        public static DateTime ULongToDateTime(ulong unanos)
        {
            long u100Nano = 0;
            // Zero maps back to default(DateTime), so an unset time round-trips as an empty value
            // rather than as the origin.
            if (unanos == 0)
            {
                return new DateTime();
            }
            // The stored count is in nanoseconds and DateTime ticks are 100 ns, so 1500 ns becomes
            // 15 ticks; any remainder below 100 ns is dropped.
            u100Nano = (long)(unanos / 100);
            // Shifts from the nOrigin epoch onto the uOrigin epoch before converting to local
            // time.
            DateTime u = TalreLio.Params.uOrigin + (new DateTime(u100Nano) - TalreLio.Params.nOrigin);
            return u.ToLocalTime();
        }
        /*F:!
 * [[end function]]
 */
        /*F:
 * [[refer(License::application) function]]
 */
        public static ulong DateTimeToULong(DateTime value)
        {
            // Mirror of the zero case in ULongToDateTime, so nOrigin is written as 0.
            if (value == TalreLio.Params.nOrigin)
                return 0;
            // Stored as UTC, since ULongToDateTime gives local time back.
            value = value.ToUniversalTime();
            // Times before uOrigin cannot be expressed as an unsigned offset and are clamped to 1,
            // which is distinct from the unset value 0.
            if (value < TalreLio.Params.uOrigin)
                return 1;
            // One tick is 100 ns, so a value 1 ms after uOrigin is written as nOrigin.Ticks plus
            // 10000 ticks, multiplied by 100.
            return (ulong)((TalreLio.Params.nOrigin + (value - TalreLio.Params.uOrigin)).Ticks * 100);
        }
        /*F:!
 * [[end function]]
 */
    }
    /*F:!
 * [[end matrix]]
 *
 */
}
