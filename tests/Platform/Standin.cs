using System;
using System.Threading;
using System.Threading.Tasks;
using Xunit;
using Zaltario.Platform;
using Zaltario.Tests.Runtime;

namespace Zaltario.Tests.Platform
{
    /// Serves one of the stand-in's modules in this process, in a fresh ZALTARIO_TES_DIR, until disposed.
    sealed class Standin : IDisposable
    {
        readonly TesFolder folder = new TesFolder();
        readonly Hosted hosted;
        readonly Dispatcher dispatcher;

        public Standin(Func<Hosted> start)
        {
            hosted = start();
            dispatcher = new Dispatcher(hosted.Dispatch);
        }

        public void Dispose()
        {
            dispatcher.Dispose();
            hosted.Schema.Dispose();
            folder.Dispose();
        }

        /// Runs a test body on its own thread and fails it if it takes too long.
        public static void Bounded(Action body)
        {
            Assert.True(Task.Run(body).Wait(TimeSpan.FromSeconds(30)), "timed out");
        }

        public static void WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 200 && !condition(); i++) Thread.Sleep(50);
            Assert.True(condition());
        }
    }
}
