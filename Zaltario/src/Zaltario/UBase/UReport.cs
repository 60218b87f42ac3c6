using System;
using System.Collections.Generic;
using System.IO;

namespace Zaltario.UBase
{
	/*F:0:
	 *<p>
	 *Report message class. Used for reporting semi-verbose information concerning program states.
	 *</p>
	 *
	 *F:!
	 */
	public class Report
	{

		/*F:1:
		 *
		 *<p>Module the report message is reporting from.</p>
		 *F:!
		 */
		public Symbol Module { get; set; }
		/*F:!
		 *
		 *F:c1:
		 *<p>Reported message.</p>
		 *F:!
		 */
		public Symbol Message { get; set; }
		/*F:!
		 *
		 *F:c2:
		 *<p>Parameter list of the message.</p>
		 *F:!
		 */
		public List<Symbol> Params { get; set; }
		private static TalreLio.System.Collections.Generic.List<Symbol, TalreLio.Zaltario.UBase.Symbol> marshallParams;
		/*F:!
		 *
		 *F:2:
		 *
		 *<p>
		 *Returns True if the ''Message'' is set to non Nil-Symbol
		 *</p>
		 *F:!
		 */
		public bool IsSet
		{
			get
			{
				return !Message.IsNil;
			}
		}
		/*F:!
		 *
		 *F:4:
		 *
		 *<p>
		 *Returns true if the ''Message'' is set to Nil-Symbol
		 *</p>
		 *F:!
		 */
		public bool IsEmpty
		{
			get
			{
				return Message.IsNil;
			}
		}
		/*F:!
		 *
		 *F:10:
		 *
		 *<p>
		 *Write to BinaryWriter.
		 *</p>
		 *
		 *<table>
		 *<tr><td>sink</td><td>BinaryWriter.</td></tr>
		 *</table>
		 *
		 *F:!
		 */
		public void Write(BinaryWriter sink)
		{
			// The field order Module, Message, Params must match Read.
			Module.Write(sink);
			Message.Write(sink);
			marshallParams.Marshall(sink, Params);
		}
		/*F:!
		 *
		 *F:13:
		 *
		 *<p>
		 *Read from BinaryReader.
		 *</p>
		 *
		 *<table>
		 *<tr><td>source</td><td>BinaryReader.</td></tr>
		 *</table>
		 *
		 *F:!
		 */
		public static Report Read(BinaryReader source)
		{
			// Initializer members run in textual order, so the reads happen in the same order
			// Write produced them.
			return new Report
			{
				Module = Symbol.Read(source),
				Message = Symbol.Read(source),
				Params = marshallParams.Unmarshall(source)
			};
		}
	}
	public class ReportStr
	{
		/*F:1:
		 *
		 *<p>Module the report message is reporting from.</p>
		 *F:!
		 */
		public Symbol Module { get; set; }
		/*F:!
		 *
		 *F:c1:
		 *<p>Reported message.</p>
		 *F:!
		 */
		public Symbol Message { get; set; }
		/*F:!
		 *
		 *F:c2:
		 *<p>Parameter list of the message.</p>
		 *F:!
		 */
		public List<String> Params { get; set; }
		/*F:!
		 *
		 *F:3:
		 *
		 *<p>
		 *Returns True if the ''Message'' is set to non Nil-Symbol
		 *</p>
		 *F:!
		 */
		public bool IsSet
		{
			get
			{
				return !Message.IsNil;
			}
		}
		/*F:!
		 *
		 *F:5:
		 *
		 *<p>
		 *Returns true if the ''Message'' is set to Nil-Symbol
		 *</p>
		 *F:!
		 */
		public bool IsEmpty
		{
			get
			{
				return Message.IsNil;
			}
		}
		/*F:!
		 *
		 *F:11:
		 *
		 *<p>
		 *Write to BinaryWriter.
		 *</p>
		 *
		 *<table>
		 *<tr><td>sink</td><td>BinaryWriter.</td></tr>
		 *</table>
		 *
		 *F:!
		 */
		public void Write(BinaryWriter sink)
		{
			Module.Write(sink);
			Message.Write(sink);
			// ReportStr shares the Symbol header layout with Report but carries string parameters,
			// so the two are not interchangeable on a stream.
			marshallParamsStr.Marshall(sink, Params);
		}
		/*F:!
		 *
		 *F:14:
		 *
		 *<p>
		 *Read from BinaryReader.
		 *</p>
		 *
		 *<table>
		 *<tr><td>source</td><td>BinaryReader.</td></tr>
		 *</table>
		 *
		 *F:!
		 */
		public static ReportStr Read(BinaryReader source)
		{
			return new ReportStr
			{
				Module = Symbol.Read(source),
				Message = Symbol.Read(source),
				Params = marshallParamsStr.Unmarshall(source)
			};
		}
		private static TalreLio.System.Collections.Generic.List<String, TalreLio.System.String> marshallParamsStr;
	}
}
