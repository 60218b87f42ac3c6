namespace Zaltario.UBase
{
    /// <summary>
    /// Source of the diagnostic messages that the runtime writes and the monitor window shows.
    /// </summary>
    public class Monitor
    {
        /// Handler of one monitor message.
        public delegate void MonitorMessageHandler(object sender, string message);

        /// Raised for every message written through an enabled Monitor.
        public static event MonitorMessageHandler MonitorMessage;

        /// Whether this monitor passes its messages on.
        public bool Enabled { get; set; } = true;

        /// Formats a message and raises MonitorMessage with it.
        public void WriteLine(string format, params object[] args)
        {
            if (Enabled)
                MonitorMessage?.Invoke(this, string.Format(format, args));
        }
    }
}
