using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace Zaltario.UBase
{
    /// <summary>
    /// Output window to show all the Monitor() messages that are currently being generated.
    /// </summary>
    public class MonitorControl : UserControl
    {
        private StringBuilder builder;
        private StringWriter writer;
        private IContainer components;
        private TextBox textBox;

        /// <summary>
        /// Instantiates an instance of this control.
        /// </summary>
        public MonitorControl()
        {
            InitializeComponent();
            builder = new StringBuilder();
            writer = new StringWriter(builder);

            // Messages may come from any thread; AddMessage appends under the lock and
            // UpdateContents moves the display work to the UI thread.
            Monitor.MonitorMessage += new Monitor.MonitorMessageHandler(Monitor_MonitorMessage);
        }

        /// <summary>
        /// Adds a message to the output window.
        /// </summary>
        /// <param name="message">the message to print</param>
        public void AddMessage(string message)
        {
            // The lock guards builder, which other threads append to while the UI thread trims and
            // copies it.
            lock (writer)
            {
                writer.WriteLine(message);
            }

            UpdateContents();
        }

        private void Monitor_MonitorMessage(object sender, string message)
        {
            AddMessage(message);
        }

        /// <summary>
        /// Event fired when the contents of this control has changed.
        /// </summary>
        public event EventHandler ContentsChanged;

        /// <summary>
        /// Invokes any listeners registered for the ContentsChanged event.
        /// </summary>
        public void OnContentsChanged()
        {
            if (ContentsChanged != null)
            {
                ContentsChanged(this, new EventArgs());
            }
        }

        private void UpdateContents()
        {
            // Re-posts itself with BeginInvoke so the sender does not wait; every message triggers
            // a full rebuild of the text.
            if (this.InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(UpdateContents));
                return;
            }

            if (builder == null)
            {
                return;
            }

            string text; 
            lock (writer)
            {
                // Trim and copy in one lock so no line is appended between them.
                Trim();
                text = builder.ToString();
            }

            try {
                textBox.SuspendLayout();
                textBox.Text = text;
                ScrollToEnd();
            } finally {
                textBox.ResumeLayout();
            }

            OnContentsChanged();
        }

        /// <summary>
        /// Scrolls to the end of the output.
        /// </summary>
        public void ScrollToEnd()
        {
            // Putting the caret after the last character lets ScrollToCaret show the newest line.
            textBox.Select(builder.Length, 0);
            textBox.ScrollToCaret();
        }

        /// <summary>
        /// Drops the oldest text so the kept part is shorter than MaxLength and begins after a
        /// '\n'. Example: MaxLength 100, length 130, next '\n' at index 34: removes 35 characters,
        /// leaving 95.
        /// </summary>
        private void Trim()
        {
            if (builder == null)
            {
                return;
            }

            // MaxLength is not set in InitializeComponent, so the TextBox default of 32767
            // applies.
            int maxLength = textBox.MaxLength;
            if (builder.Length > maxLength)
            {
                int start = builder.Length - maxLength;

                // trim from the beginning up to and including the next line feed, which ends a line on every platform.
                while (start < builder.Length)
                {
                    if (builder[start] == '\n')
                    {
                        break;
                    }
                    start++;
                }
                builder.Remove(0, System.Math.Min(start + 1, builder.Length));

            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Monitor.MonitorMessage -= new Monitor.MonitorMessageHandler(Monitor_MonitorMessage);
            }
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.textBox = new TextBox();
            this.SuspendLayout();
            // 
            // textBox
            // 
            this.textBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.textBox.BackColor = SystemColors.Window;
            this.textBox.Location = new Point(0, 0);
            this.textBox.Multiline = true;
            this.textBox.Name = "textBox";
            this.textBox.ReadOnly = true;
            this.textBox.ScrollBars = ScrollBars.Vertical;
            this.textBox.Size = new Size(456, 290);
            this.textBox.TabIndex = 0;
            // 
            // MonitorControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.textBox);
            this.Name = "MonitorControl";
            this.Size = new Size(456, 290);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
