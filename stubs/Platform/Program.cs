// Stand-in for the platform's core services (not this project's): serves every schema module with a Server
// interface from one process until Ctrl+C, SIGTERM or the end of standard input.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;

namespace Zaltario.Platform
{
    static class Program
    {
        static int Main(string[] args)
        {
            var hosted = new List<Hosted>
            {
                UCellConfigService.Start(),
                UCellCellDataService.Start(),
                UCellExtentService.Start(),
                UConfigParamsService.Start(),
                UMulticastAssignedService.Start(),
                UParametersStoreService.Start(args),
                UPermConfigService.Start(),
                UTESInternalDBService.Start(),
                USpatialOwnershipService.Start(out var ownership),
                USpatialMonitorRequestsService.Start(),
                USpatialMonitorService.Start(ownership),
                UServiceAdminDeploymentStateService.Start(out var deployment),
                UServiceAdminSiteConfigService.Start(deployment),
                UServiceAdminFileServerService.Start(),
            };

            using var stop = new CancellationTokenSource();
            Console.CancelKeyPress += (_, e) => { e.Cancel = true; stop.Cancel(); };
            using var term = PosixSignalRegistration.Create(PosixSignal.SIGTERM, c => { c.Cancel = true; stop.Cancel(); });
            var input = new Thread(() =>
            {
                string line;
                while ((line = Console.In.ReadLine()) != null)
                    foreach (var h in hosted)
                        h.Input?.Invoke(line);
                stop.Cancel();
            }) { IsBackground = true };

            var loops = new List<Thread>();
            foreach (var h in hosted)
            {
                var loop = new Thread(() => { while (!stop.IsCancellationRequested) h.Dispatch(100); }) { IsBackground = true };
                loops.Add(loop);
                loop.Start();
            }
            Console.WriteLine("zaltario-platform: serving " + hosted.Count + " services; stop with Ctrl+C, SIGTERM or end of input.");
            input.Start();
            stop.Token.WaitHandle.WaitOne();
            foreach (var loop in loops) loop.Join();
            foreach (var h in hosted) h.Schema.Dispose();
            Console.WriteLine("zaltario-platform: stopped.");
            return 0;
        }
    }
}
