// Stand-in for the platform's UParameters Store services (not this project's): typed parameters of the modules named
// on the command line, each served as "<module>%Parameters".
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Zaltario.UBase;
using Zaltario.UParameters;
using Zaltario.UParameters.Store;

namespace Zaltario.Platform
{
    /// Stores defaults by parameter name, values for a type (an object with a nil id) by name and type, and values for
    /// an object by name and object; an empty value removes the type's or object's row.
    sealed class UParametersStoreService : Server, IDisposable
    {
        readonly Dictionary<Schema, Symbol> stores = new Dictionary<Schema, Symbol>();

        public static Hosted Start(string[] modules)
        {
            var service = new UParametersStoreService();
            foreach (string module in modules)
            {
                var schema = new Schema(module, false);
                schema.ConnectAsServer(service, true, 1, 0);
                service.stores[schema] = new Symbol(module + "%Parameters");
            }
            return new Hosted(service.Dispatch, service);
        }

        void Dispatch(int timeout)
        {
            if (stores.Count == 0) Thread.Sleep(timeout);
            foreach (Schema schema in stores.Keys) schema.Dispatch(Math.Max(1, timeout / stores.Count));
        }

        public void Dispose()
        {
            foreach (Schema schema in stores.Keys) schema.Dispose();
        }

        public Report update(Schema s, Symbol name, List<ParameterDefaultValue> default_changes, List<ParameterObjectValue> instance_changes)
        {
            if (name != stores[s])
                return new Report { Module = new Symbol("UParameters"), Message = new Symbol("UnknownStore"), Params = new List<Symbol> { name } };
            using (var x = s.WriteTransaction())
            {
                foreach (var change in default_changes)
                {
                    var row = ParameterDefaultValues.name_(x, change.name_);
                    if (row.Any()) ParameterDefaultValues.Update(x, row, change);
                    else ParameterDefaultValues.Insert(x, change);
                }
                foreach (var change in instance_changes)
                {
                    bool unset = change.value_.Data.Length == 0;
                    if (change.object_.Id.IsNil())
                    {
                        var row = ParameterTypeValues.name_type_(x, change.name_, change.object_.DynamicType);
                        var value = new ParameterTypeValues.RowType(change.name_, change.object_.DynamicType, change.value_);
                        if (row.Any()) { if (unset) ParameterTypeValues.Delete(x, row); else ParameterTypeValues.Update(x, row, value); }
                        else if (!unset) ParameterTypeValues.Insert(x, value);
                    }
                    else
                    {
                        var row = ParameterObjectValues.name_object_(x, change.name_, change.object_);
                        if (row.Any()) { if (unset) ParameterObjectValues.Delete(x, row); else ParameterObjectValues.Update(x, row, change); }
                        else if (!unset) ParameterObjectValues.Insert(x, change);
                    }
                }
                x.Commit();
            }
            return new Report { Params = new List<Symbol>() };
        }
    }
}
