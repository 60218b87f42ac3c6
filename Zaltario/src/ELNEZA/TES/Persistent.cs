using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Zaltario.UBase;
using ELNEZA.Marshalling;
using ELNEZA.TES.Internal;

namespace ELNEZA.TES
{
    /// <summary>
    /// Keeps a schema in one file per service name and schema version in the data folder
    /// ("name.vMAJOR.MINOR.tes"), written again after every commit once Init has run.
    /// </summary>
    public class Persistent : IDisposable
    {
        readonly Schema schema;
        readonly SchemaVersion version;
        readonly List<SchemaConverter> converters = new List<SchemaConverter>();
        readonly string folder;
        string path;

        /// The period argument (300 for live servers, 0 for upgrades) is not needed: every
        /// commit is written through.
        public Persistent(Schema s, int period, uint major, uint minor)
        {
            schema = s;
            version = new SchemaVersion(major, minor);
            folder = Settings.Folder(Settings.Root, "data");
        }

        public void AddConverter(SchemaConverter converter)
        {
            converters.Add(converter);
        }

        /// Loads the data stored under name in this version; failing that, converts the data of
        /// an older version through the converter made for it; failing that, keeps the present
        /// contents. Then saves, and saves again after each commit.
        public void Init(string name)
        {
            lock (schema.sync)
            {
                path = FileOf(folder, name, version);
                if (File.Exists(path)) Load(schema, path);
                else
                    foreach (SchemaConverter converter in converters)
                    {
                        string old = FileOf(folder, name, converter.OldVersion);
                        if (converter.IgnoreOldData || converter.NewVersion.CompareTo(version) != 0 || !File.Exists(old)) continue;
                        Load(converter.OldSchema, old);
                        int extra;
                        if (converter.Convert((int)new FileInfo(old).Length, out extra)) break;
                    }
                if (schema.name == null) schema.name = name;
                schema.persistent = this;
                Save();
            }
        }

        internal void Save()
        {
            string temp = path + ".new";
            using (FileStream file = new FileStream(temp, FileMode.Create))
            using (UBinaryWriter writer = new UBinaryWriter(file))
                schema.Write(writer);
            if (File.Exists(path)) File.Replace(temp, path, null);
            else File.Move(temp, path);
        }

        public void Dispose()
        {
            lock (schema.sync)
                if (schema.persistent == this) schema.persistent = null;
        }

        internal static string FileOf(string folder, string name, SchemaVersion v)
        {
            return Path.Combine(folder, Settings.FileName(name) + ".v" + v.Major + "." + v.Minor + ".tes");
        }

        internal static void Load(Schema s, string file)
        {
            using (FileStream stream = File.OpenRead(file))
            using (UBinaryReader reader = new UBinaryReader(stream))
                s.Read(reader);
        }
    }

    /// <summary>
    /// Reads the stored data of a service whatever their version.
    /// </summary>
    public class OldPersistent : IDisposable
    {
        readonly Schema schema;

        public OldPersistent(Schema s, int period)
        {
            schema = s;
        }

        /// Loads the newest version stored under the name prefix, if any.
        public void Restore(string prefix)
        {
            string folder = Settings.Folder(Settings.Root, "data");
            Regex pattern = new Regex("^" + Regex.Escape(Settings.FileName(prefix)) + @"\.v(\d+)\.(\d+)\.tes$");
            string newest = null;
            SchemaVersion best = default(SchemaVersion);
            foreach (string file in Directory.GetFiles(folder))
            {
                Match m = pattern.Match(Path.GetFileName(file));
                if (!m.Success) continue;
                SchemaVersion v = new SchemaVersion(uint.Parse(m.Groups[1].Value), uint.Parse(m.Groups[2].Value));
                if (newest == null || v.CompareTo(best) > 0) { newest = file; best = v; }
            }
            if (newest != null) Persistent.Load(schema, newest);
        }

        public void Dispose()
        {
        }
    }
}
