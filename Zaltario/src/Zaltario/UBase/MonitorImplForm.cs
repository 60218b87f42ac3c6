/*
 * Hosts a MonitorControl in a topmost window that reappears whenever the control reports new
 * contents and hides itself after 30 seconds without a change. ContentsChanged stamps lastChanged
 * and calls ShowForm, while the background Closer thread compares the clock against that stamp and
 * calls HideForm. Because Closer runs off the UI thread, HideForm and ShowForm re-post themselves
 * through BeginInvoke. OK only hides the window; Quit ends the whole process.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace Zaltario.UBase
{
    /// <summary>
    /// Window to display output from the Monitor() calls throughout the code.
    /// </summary>
    internal class MonitorImplForm : Form
    {
        private DateTime lastChanged;
        private Thread closeThread;
        private IContainer components;
        private MonitorControl monitorControl;
        private Button buttonExit;
        private Button buttonOK;

        public MonitorImplForm(string initialMessage)
        {
            InitializeComponent();
            lastChanged = DateTime.Now;

            using (var stream = System.Reflection.Assembly.GetAssembly(this.GetType()).GetManifestResourceStream("PublicELNEZA.Resources.zaltario.ico"))
            {
                Icon = new Icon(stream);
            }

            // Closer starts before the initial message is added, so it is already watching when
            // the first ContentsChanged shows the form.
            closeThread = new Thread(new ThreadStart(Closer));
            closeThread.IsBackground = true;
            closeThread.Start();

            // An empty initial message adds nothing to the control.
            if (initialMessage != "")
            {
                monitorControl.AddMessage(initialMessage);
            }
        }

        private void HideForm()
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(HideForm));
                return;
            }
            this.Hide();
        }

        private void ShowForm()
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(ShowForm));
                return;
            }

            // handle is not created if we are in the middle of disposing the form.
            if (!IsHandleCreated)
            {
                return;
            }

            try
            {
                if (!Visible)
                {
                    Show();
                }
            }
            catch (ObjectDisposedException) //if the form has been disposed, there is no need to continue
            {
            }
        }

        private void monitorControl_ContentsChanged(object sender, EventArgs e)
        {
            // Once Quit has set exited, late messages neither refresh lastChanged nor bring the
            // form back.
            if (exited) return;
            lastChanged = DateTime.Now;
            ShowForm();
        }

        private void Closer()
        {
	  		// The loop only stops when an ObjectDisposedException escapes it, which ends the
	  		// thread.
	  		try{
				while (true) {
					while (this.Visible) {
						DateTime now = DateTime.Now;
						// Example: lastChanged 10:00:00 and now 10:00:12 give expire 10:00:30, so
						// it sleeps 18 s and then rechecks, because a newer message may have moved
						// lastChanged.
						DateTime expire = lastChanged + TimeSpan.FromSeconds(30);
						if (now > expire) {
							HideForm();
							break;
						} else {
							Thread.Sleep(expire - now);
						}
					}
					// While hidden, visibility is polled once per second.
					Thread.Sleep(1000);
				}
			} catch(ObjectDisposedException) { /* cease */ }
        }

        private void MonitorImplForm_Activated(object sender, EventArgs e)
        {
            monitorControl.ScrollToEnd();
        }

        private bool exited;

        private void buttonExit_Click(object sender, EventArgs e) {
            // Exiting this way prevents finalization on other threads.
            exited = true;
            // Environment.Exit ends the process, not just this form's thread.
            System.Environment.Exit(0);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            HideForm();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MonitorImplForm));
            this.buttonExit = new Button();
            this.buttonOK = new Button();
            this.monitorControl = new MonitorControl();
            this.SuspendLayout();
            // 
            // buttonExit
            // 
            this.buttonExit.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonExit.Location = new Point(405, 257);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new Size(75, 23);
            this.buttonExit.TabIndex = 1;
            this.buttonExit.Text = "Quit";
            this.buttonExit.UseVisualStyleBackColor = true;
            this.buttonExit.Click += new EventHandler(this.buttonExit_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(324, 257);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // monitorControl
            // 
            this.monitorControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.monitorControl.Location = new Point(12, 12);
            this.monitorControl.Name = "monitorControl";
            this.monitorControl.Size = new Size(468, 239);
            this.monitorControl.TabIndex = 2;
            this.monitorControl.ContentsChanged += new EventHandler(this.monitorControl_ContentsChanged);
            // 
            // MonitorImplForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(492, 292);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonExit);
            this.Controls.Add(this.monitorControl);
            this.Name = "MonitorImplForm";
            this.Text = "Zaltario Output";
            this.TopMost = true;
            this.Activated += new EventHandler(this.MonitorImplForm_Activated);
            this.ResumeLayout(false);
        }
    }
}
