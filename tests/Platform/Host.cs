using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Xunit;
using Zaltario.Platform;
using Zaltario.Tests.Runtime;

namespace Zaltario.Tests.Platform
{
    /// Hosts stand-in services in this process as the stand-in's Program does, each dispatched on its own thread,
    /// in a fresh ZALTARIO_TES_DIR folder.
    sealed class Host : IDisposable
    {
        readonly TesFolder folder = new TesFolder();
        readonly List<Hosted> hosted = new List<Hosted>();
        readonly List<Dispatcher> loops = new List<Dispatcher>();

        public string Folder => folder.Path;

        public Hosted Add(Hosted service)
        {
            hosted.Add(service);
            loops.Add(new Dispatcher(service.Dispatch));
            return service;
        }

        public void Dispose()
        {
            loops.ForEach(loop => loop.Dispose());
            hosted.ForEach(service => service.Schema.Dispose());
            folder.Dispose();
        }

        /// Runs a test body on its own thread and fails it if it takes too long.
        public static void Bounded(Action body) => Assert.True(Task.Run(body).Wait(TimeSpan.FromSeconds(30)), "timed out");

        public static void WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 200 && !condition(); i++) Thread.Sleep(50);
            Assert.True(condition());
        }
    }
}
