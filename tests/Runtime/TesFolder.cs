using System;
using System.IO;
using Xunit;

namespace Zaltario.Tests.Runtime
{
    /// The runtime tests share one process-wide setting, so they run one at a time.
    [CollectionDefinition("TES")]
    public class TesCollection { }

    /// A fresh ZALTARIO_TES_DIR folder for one test, removed afterwards.
    sealed class TesFolder : IDisposable
    {
        public readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "tes-test-" + Guid.NewGuid().ToString("N"));

        public TesFolder()
        {
            Environment.SetEnvironmentVariable("ZALTARIO_TES_DIR", Path);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("ZALTARIO_TES_DIR", null);
            try { Directory.Delete(Path, true); } catch (IOException) { }
        }
    }
}
