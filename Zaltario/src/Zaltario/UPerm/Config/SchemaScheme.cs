/*
 * A plain row value holding a module name, a schema name and a scheme, all set by the constructor.
 */
namespace Zaltario.UPerm.Config
{
	public struct SchemaScheme
	{
		public string module_;
		public string schema_;
		public Zaltario.UPerm.Config.Scheme scheme_;
		public SchemaScheme(
			string module_,
			string schema_,
			Zaltario.UPerm.Config.Scheme scheme_)
		{
			this.module_=module_;
			this.schema_=schema_;
			this.scheme_=scheme_;
		}
	}
}
