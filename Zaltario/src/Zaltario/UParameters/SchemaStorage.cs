using System;
using System.Collections.Generic;
using Zaltario.UParameters.Store;

namespace Zaltario.UParameters
{
	/// <summary>
	/// Internal helper class to share schema connections across parameter blocks
	/// </summary>
	sealed class SchemaStorage
	{
        /// <summary>
        /// One schema connection per module symbol, shared by every parameter block in the process.
        /// </summary>
        private Dictionary<Zaltario.UBase.Symbol,Schema> schemas = new Dictionary<Zaltario.UBase.Symbol, Schema>();
        private object syncSchemas = new Object();

		/// <summary>
		/// singleton accessor - SchemaStorage.Instance
		/// </summary>
		static volatile SchemaStorage instance;

        private static object syncRoot = new Object();
		/// <summary>
		/// service access to singleton instance of SchemaStorage
		/// </summary>
		internal static SchemaStorage Instance
		{
			get
			{
				// Double-checked locking. The field is volatile, so other threads never see a
				// partly built instance, and the lock ensures only one instance is ever created.
				if (instance == null)
				{
					lock (syncRoot)
					{
						if (instance == null) instance = new SchemaStorage();
					}
				}

				return instance;
			}
		}

        /// <summary>
        /// The constructor is public, so callers can create instances that are separate from
        /// Instance and have their own cache.
        /// </summary>
        public SchemaStorage()
        {
            
        }

        /// <summary>
		/// Ensure there is a schema connection available for the specified module,
		/// creating and connecting one if none exists yet.
		/// </summary>
		/// <param name="module">The name of the module (db-name) for which to connect to the configuration store</param>
		/// <param name="schema">the schema connection</param>
        internal void lookup(Zaltario.UBase.Symbol module, out Schema schema)
        {
            // schemas dictionary only modified while synchronized
            lock (syncSchemas)
            {
                // Creation and connection happen inside the lock, so concurrent callers for the
                // same module get one connected schema. A connect that throws leaves nothing
                // cached.
                if (!schemas.TryGetValue(module, out schema))
                {
                    schema = new Schema(module.Name, false);
                    schema.ConnectAsClient();
                    schemas[module] = schema;
                }
            }
        }

	} // SchemaStorage
} // namespace Zaltario.UParameters
