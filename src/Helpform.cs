/*
 * A help window whose only content is a read-only multiline text box. getHelp writes the whole
 * help text into it, and the FormClosing handler turns a user's close into a hide so the same
 * instance can be shown again. Nothing fills the box until getHelp is called.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion
namespace Timecounter
{
    /// <summary>
    /// Short help on each tab, button and window, opened from the About tab's Help link. Built
    /// once by Mainform and hidden rather than closed.
    /// </summary>
    public class Helpform : System.Windows.Forms.Form
    {
        public Helpform()
        {
            InitializeComponent();
        }

        public void getHelp()
        {
            // Each line ends with Environment.NewLine, which the multiline box shows as a break;
            // nl + nl leaves a blank line between sections.
            string nl = Environment.NewLine;
            // Assigning Text replaces the whole box, so repeated calls leave a single copy of the
            // help.
            textBox1.Text =
                "Home tab" + nl +
                "Countdown to: the destination date/time; click it to go to the Date & Time tab. Random picks a time within ten years of today's year." + nl +
                "Significant Digits: digits after the decimal point. Set significant digits proportionally: fewer digits for long numbers." + nl +
                "Refresh Interval: the time between refreshes while the countdown runs; low values may raise CPU usage." + nl + nl +
                "Date & Time tab" + nl +
                "To: the destination time. From: with Use Current Time unchecked, the span is measured from this time instead of now." + nl +
                "Add Preset: stores the destination time under the name typed above it (a blank name uses the date)." + nl + nl +
                "Presets tab" + nl +
                "Select a preset to make it the destination time; its date shows below the list. Delete removes a stored preset; the three built-in ones can't be deleted. Double-click the tab to open the Preset Manager." + nl + nl +
                "Countdown Area" + nl +
                "Start/Stop Countdown refreshes the values in real time. Refresh Values updates them by hand while stopped. Copy to Clipboard copies every value." + nl + nl +
                "Settings window" + nl +
                "Choose the values shown in the countdown and whether the title bar shows the date. Uninstall deletes the registry entries and closes the program." + nl + nl +
                "Preset Manager" + nl +
                "Add, delete or rename stored presets, export them to a text file or import them from one.";
        }

        private void Helpform_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The window is built once, so closing by the user only hides it.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Cancelling keeps the form and its text alive. Closes for other reasons, such as
                // Application.Exit, are not cancelled and really close it.
                e.Cancel = true;
                Hide();
            }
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
            textBox1.ScrollBars = ScrollBars.Vertical;
            textBox1.TabIndex = 0;
            // Helpform
            ClientSize = new Size(400, 360);
            Controls.Add(textBox1);
            Name = "Helpform";
            Text = "Help";
            FormClosing += new FormClosingEventHandler(Helpform_FormClosing);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Private, so the help text can only be set through getHelp.
        /// </summary>
        private TextBox textBox1;
    }
}
