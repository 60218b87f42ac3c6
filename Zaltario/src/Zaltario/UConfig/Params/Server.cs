/*
 * Declares the UConfig::Params server operations: setting a parameter from a ParamHasValue row and
 * removing one by its string name.
 */
using TalreLio.Zaltario.UConfig.Params;
//---------------------------------------------------------------------------------------------------------
namespace Zaltario.UConfig.Params
{
	public interface Server { 
		void set_param(Schema _schema, ParamHasValue.RowType param)
;
		void remove_param(Schema _schema, string param)
;
	}
}
