using System;
using System.Collections.Generic;
using Zaltario.Platform;
using Zaltario.Tests.Runtime;

namespace Zaltario.Tests.Platform
{
    /// Like Standin, for services that need each other: serves several of the stand-in's modules in this process, in
    /// one fresh ZALTARIO_TES_DIR, until disposed.
    sealed class Host : IDisposable
    {
        readonly TesFolder folder = new TesFolder();
        readonly List<Hosted> hosted = new List<Hosted>();
        readonly List<Dispatcher> loops = new List<Dispatcher>();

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
    }
}
