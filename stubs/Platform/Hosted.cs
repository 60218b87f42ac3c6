// Stand-in for the platform's core services (not this project's): one served schema module.
using System;

namespace Zaltario.Platform
{
    /// One served module: its Dispatch, the schema to dispose, and an optional handler for each line read on standard input.
    internal sealed record Hosted(Action<int> Dispatch, IDisposable Schema, Action<string> Input = null);
}
