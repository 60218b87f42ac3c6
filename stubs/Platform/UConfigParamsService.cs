// Stand-in for the platform's UConfig Params service (not this project's): named configuration parameters.
using System.Linq;
using Zaltario.UConfig.Params;

namespace Zaltario.Platform
{
    /// Sets parameters by whole row and removes them by name.
    sealed class UConfigParamsService : Server
    {
        public static Hosted Start()
        {
            var schema = new Schema(false);
            schema.ConnectAsServer(new UConfigParamsService(), true, 1, 0);
            return new Hosted(schema.Dispatch, schema);
        }

        public void set_param(Schema s, ParamHasValue.RowType param)
        {
            using (var x = s.WriteTransaction())
            {
                var row = ParamHasValue.param_(x, param.param_);
                if (row.Any()) ParamHasValue.Update(x, row, param);
                else ParamHasValue.Insert(x, param);
                x.Commit();
            }
        }

        public void remove_param(Schema s, string param)
        {
            using (var x = s.WriteTransaction())
            {
                var row = ParamHasValue.param_(x, param);
                if (!row.Any()) return;
                ParamHasValue.Delete(x, row);
                x.Commit();
            }
        }
    }
}
