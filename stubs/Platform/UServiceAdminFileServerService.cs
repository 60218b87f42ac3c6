// Stand-in for the platform's file server (not this project's): UServiceAdmin FileServer stores the files it is given
// under files/ in the data folder (ZALTARIO_TES_DIR/data), one file per service, version, architecture and name.
using System;
using System.IO;
using Zaltario.UBase;
using Zaltario.UServiceAdmin;
using Zaltario.UServiceAdmin.FileServer;
using Version = Zaltario.UServiceAdmin.Version;

namespace Zaltario.Platform
{
    internal sealed class UServiceAdminFileServerService : Server
    {
        readonly string folder;

        UServiceAdminFileServerService(string folder)
        {
            this.folder = folder;
        }

        internal static Hosted Start()
        {
            string root = Environment.GetEnvironmentVariable("ZALTARIO_TES_DIR");
            if (string.IsNullOrEmpty(root)) root = Path.Combine(Path.GetTempPath(), "zaltario-tes");
            var schema = new Schema(false);
            schema.ConnectAsServer(new UServiceAdminFileServerService(Path.Combine(root, "data", "files")), true, 1, 0);
            return new Hosted(schema.Dispatch, schema);
        }

        string PathOf(ServiceName name, Version version, string arch, string filename) =>
            Path.Combine(folder, name.vendor_, name.package_, name.service_, version.major_ + "." + version.minor_ + "." + version.build_, arch, filename);

        public bool list_file(Schema s, ServiceName name, Version version, string arch, string filename) =>
            File.Exists(PathOf(name, version, arch, filename));

        public bool remove_file(Schema s, ServiceName name, Version version, string arch, string filename)
        {
            string path = PathOf(name, version, arch, filename);
            if (!File.Exists(path)) return false;
            File.Delete(path);
            return true;
        }

        public bool load_file(Schema s, ServiceName name, Version version, string arch, string filename, out Blob blob)
        {
            string path = PathOf(name, version, arch, filename);
            if (!File.Exists(path))
            {
                blob = new Blob();
                return false;
            }
            blob = new Blob(File.ReadAllBytes(path));
            return true;
        }

        public bool save_file(Schema s, ServiceName name, Version version, string arch, string filename, Blob blob)
        {
            string path = PathOf(name, version, arch, filename);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, blob.Data.ToArray());
            return true;
        }
    }
}
