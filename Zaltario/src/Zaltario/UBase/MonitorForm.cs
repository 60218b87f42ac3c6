using System;
using System.Windows.Forms;
using System.Threading;

namespace Zaltario.UBase {
    /// <summary>
    /// Controller to show the MonitorForm upon a monitor message being received.
    /// </summary>
    /// <remarks>The form is run on its own thread, outside of the main application form.
    /// </remarks>
    public class MonitorForm {
        /// <summary>
        /// Instantiates an instance of this controller.
        /// </summary>
        public MonitorForm() {
            Monitor.MonitorMessage += new Monitor.MonitorMessageHandler(Monitor_MonitorMessage);
        }

        private bool exiting = false;

        private void Monitor_MonitorMessage(object sender, string message) {
            // Only the first message starts a window thread; once a thread's context has exited,
            // no new one is started.
            if (monitorThread == null && !exiting) {
                // The form's own control subscribes only after it is built, so the triggering
                // message is passed in.
                initialMessage = message;
                monitorThread = new Thread(new ThreadStart(Run));
                // A background thread does not keep the process alive.
                monitorThread.IsBackground = true;
                monitorThread.Start();
            }
        }

        private string initialMessage = "";
        private Thread monitorThread;
        private ApplicationContext applicationContext;
        private void Run() {
            applicationContext = new ApplicationContext();
            MonitorImplForm form = new MonitorImplForm(initialMessage);
            applicationContext.MainForm = form;
            applicationContext.ThreadExit += new EventHandler(applicationContext_ThreadExit);
            // Runs this thread's message loop until the main form closes.
            Application.Run(applicationContext);
        }

        void applicationContext_ThreadExit(object sender, EventArgs e) {
            // Set before monitorThread is cleared so later messages do not open a new window.
            exiting = true;
            applicationContext.MainForm.Dispose();
            applicationContext.Dispose();
            monitorThread = null;
        }
    }
}
