using System;
using System.IO;
using ELNEZA;
using ELNEZA.Marshalling;
using ELNEZA.TES;

namespace Zaltario.UBase
{
    /// <summary>
    /// Access functions to upgrade persistent data.
    /// </summary>
    public class PersistentUpgrader
    {
        /// <summary>
        /// Upgrade the specified <paramref name="schema"/> to use the new
        /// schema version as specified by <paramref name="majorVersion"/>
        /// and <paramref name="minorVersion"/>.  All of the old data with
        /// a version prefix given by <paramref name="prefix"/> are converted
        /// to new data which use the new version.  (The old data are not
        /// deleted.)
        /// </summary>
        public static void Upgrade (IConvertibleSchema schema, string prefix,
                                    uint majorVersion, uint minorVersion)
        {
            // Both persistence objects work on the raw schema held by the hook.
            Schema rawSchema = schema.GetHook().Get ();
            using (Persistent persistent = new Persistent (rawSchema, 0,
                                                           majorVersion,
                                                           minorVersion))
            {
                // The old data under the prefix are restored before the new-version persistence is
                // initialised. Disposing the old store first frees it before Init runs.
                using (OldPersistent oldPersistent = new OldPersistent(rawSchema, 0))
                {
                    oldPersistent.Restore(prefix);
                }
                // Init comes after Restore so the restored data are written with the new version.
                persistent.Init(prefix);
            }
        }
    }

    /// <summary>
    /// Proxy object to hand to the schema's conversion code.  Needed to avoid
    /// the need for schema classes to expose internal object model classes.
    /// </summary>
    public sealed class SchemaConversionHook
    {
        private Schema schema_;

        // Used internally to return the actually hooked schema.
        internal Schema Get() { return schema_; }

        /// <summary>
        /// Hook(schema) hooks the specified schema object into any conversion code.
        /// </summary>
        /// <param name="schema">the schema that is being upgraded</param>
        public void Hook(Schema schema)
        {
            this.schema_ = schema;
        }
    }

	/// <summary>
	/// <para>The SchemaConverter class defines the necessary interface for a schema's upgrade routine.
	/// An instance of the SchemaConverter class (or derived class) provided by the new schema is used
	/// to convert table layouts and/or data from an older schema version into the current format. </para>
	/// <para>The old schema is available through OldSchema, the versions through OldVersion and NewVersion. </para>
	/// <para>All subclasses of SchemaConverter must override the Convert method.</para>
	/// </summary>
	public abstract class SchemaConverter
	{
		private Schema old_schema_;
		private Schema new_schema_;
		private SchemaVersion old_version_;
		private SchemaVersion new_version_;
		private bool ignore_old_data_;

        /// <summary>
        /// Internal use only. Cannot be seen by user schemas.
        /// </summary>
		internal bool Convert(int current_fold_size, out int extra_fold_space)
		{
			extra_fold_space = 0;
			if (!Convert()) return false;
            
			// The new schema takes over the old schema's transaction before it is written out.
			new_schema_.transaction = old_schema_.transaction;

			// Calculate how much extra space is needed in the Fold to write out the new schema
			using (MemoryStream stream = new MemoryStream())
			{
				using (UBinaryWriter writer = new UBinaryWriter(stream))
				{
				    // The write must happen inside a write transaction on the new schema.
				    using (new WriteTransaction(new_schema_))
                    {
				        new_schema_.Write(writer);
                        // Flush so that the stream length covers everything written
				        writer.Flush();
                        
				        // Example: writing 5000 bytes into a fold of 4096 bytes gives 904, and
				        // anything that fits gives 0. The cast truncates for lengths beyond the
				        // int range.
				        extra_fold_space = (int)Math.Max(0, stream.Length - current_fold_size);
				    }
				}
			}
			return true;
		}

        /// <summary>
        /// Returns the Schema for the older version of the extension.
        /// </summary>
        internal Schema OldSchema { get { return old_schema_; } }
        /// <summary>
        /// Returns the Version of the older version of the extension.
        /// </summary>
        internal SchemaVersion OldVersion { get { return old_version_; } }
        /// <summary>
        /// Returns the SchemaVersion of the current version of the extension.
        /// </summary>
        internal SchemaVersion NewVersion { get { return new_version_; } }
        /// <summary>
        /// True, if no automatic upgrade was requested for old data.
        /// </summary>
        internal bool IgnoreOldData { get { return ignore_old_data_; } }


        /// <summary>
		/// Constructs a schema upgrade object.
		/// The old and new schemas are passed as generic conversion hook objects. 
		/// </summary>
		public SchemaConverter(uint old_major_version, uint old_minor_version, uint new_major_version, uint new_minor_version, 
			IConvertibleSchema old_schema, IConvertibleSchema new_schema, bool ignore_old_data)
		{
			// Both schemas are unwrapped through their hooks here, so the hooks must already be
			// attached when the constructor runs.
			old_schema_ = old_schema.GetHook().Get();
			new_schema_ = new_schema.GetHook().Get();
            old_version_ = new SchemaVersion(old_major_version, old_minor_version);
            new_version_ = new SchemaVersion(new_major_version, new_minor_version);
			ignore_old_data_ = ignore_old_data;
		}

		/// <summary>
		/// User code must implement this.
        ///
        /// Any user data that is being converted needs to be converted manually.
        ///
        /// Returns true if and only if the conversion was made/successful.
        ///
		/// </summary>
		public abstract bool Convert();
	}
} // namespace Zaltario.UBase
