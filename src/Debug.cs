/*
 * A window filled by one read-only, unwrapped text box with both scroll bars, kept public so the
 * caller can set its text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Timecounter
{
    /// <summary>
    /// Shows the full text of an exception that Mainform.errorize caught while debug is on.
    /// </summary>
    public class Debug : System.Windows.Forms.Form
    {
        public Debug()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            textBox1 = new TextBox();
            SuspendLayout();
            // textBox1
            textBox1.Dock = DockStyle.Fill;
            textBox1.Multiline = true;
            textBox1.Name = "textBox1";
            textBox1.ReadOnly = true;
            textBox1.ScrollBars = ScrollBars.Both;
            textBox1.TabIndex = 0;
            textBox1.WordWrap = false;
            // Debug
            ClientSize = new Size(480, 320);
            Controls.Add(textBox1);
            Name = "Debug";
            Text = "Debug";
            ResumeLayout(false);
            PerformLayout();
        }

        public TextBox textBox1;
    }
}
