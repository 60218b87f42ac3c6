using System;
using System.IO;

namespace ELNEZA.TES.Internal
{
    /// <summary>
    /// The one setting of the runtime: ZALTARIO_TES_DIR names the folder that holds services/ (one
    /// file per served service, with its port) and data/ (the persistent stores).
    /// </summary>
    internal static class Settings
    {
        /// Messages of the runtime go to the monitor window through this monitor.
        internal static readonly Zaltario.UBase.Monitor Log = new Zaltario.UBase.Monitor();

        internal static string Root
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("ZALTARIO_TES_DIR");
                return string.IsNullOrEmpty(dir) ? Path.Combine(Path.GetTempPath(), "zaltario-tes") : dir;
            }
        }

        /// The sub folder of root, created when missing.
        internal static string Folder(string root, string sub)
        {
            string dir = Path.Combine(root, sub);
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// A service name ("Cell%Module%Schema") as a file name.
        internal static string FileName(string name)
        {
            return Uri.EscapeDataString(name);
        }
    }
}
