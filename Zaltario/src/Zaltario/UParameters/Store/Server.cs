/*
 * Declares the single UParameters::Store server operation, update, which takes a Symbol name plus
 * lists of default-value and instance-value changes and returns a UBase.Report.
 */
using TalreLio.Zaltario.UBase;
using TalreLio.Zaltario.UParameters.Store;
using TalreLio.Zaltario.UParameters;
//---------------------------------------------------------------------------------------------------------
namespace Zaltario.UParameters.Store
{

    /// Server interface for schema UParameters::Store
    public interface Server
    { 
        UBase.Report update(Schema _schema, UBase.Symbol name, System.Collections.Generic.List< ParameterDefaultValue > default_changes , System.Collections.Generic.List<  ParameterObjectValue > instance_changes);
    }

}
// end of Store_gen.cs
