/*
 * A settings window whose nine checkboxes all feed one handler, which writes pref's display flags
 * and redraws the main window. An uninstall button deletes the program's registry key and exits.
 * User closes are turned into hides, so the instance and its checkbox states last for the
 * program's life.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

#endregion
namespace Timecounter
{
    /// <summary>
    /// Picks the units shown in the countdown area and the title date, and removes the program's
    /// registry entries. Built once by Mainform and hidden rather than closed.
    /// </summary>
    public class Settings : System.Windows.Forms.Form
    {
        public Settings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shared by every checkbox: copies all of them into pref's flags, which closing() saves
        /// at exit, and redraws the countdown area and the title.
        /// </summary>
        private void option_CheckedChanged(object sender, EventArgs e)
        {
            // Every flag is copied on each change, whichever box fired, so the flags always match
            // all nine boxes.
            Mainform.pref.showYears = years.Checked;
            Mainform.pref.showMonths = months.Checked;
            Mainform.pref.showWeeks = weeks.Checked;
            Mainform.pref.showDays = days.Checked;
            Mainform.pref.showHours = hours.Checked;
            Mainform.pref.showMins = mins.Checked;
            Mainform.pref.showSecs = secs.Checked;
            Mainform.pref.showMSecs = msecs.Checked;
            Mainform.pref.titleDate = titleDate.Checked;
            // Passing null sender and args calls the main window's handlers directly, outside any
            // event.
            Mainform.rootForm.rv(null, null);
            Mainform.rootForm.dtp_ValueChanged(null, null);
        }

        private void uninstall_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Delete all settings and presets from the registry and close the program?", "Uninstall", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                try
                {
                    // The key and every subkey under it are deleted. A missing key throws and is
                    // reported, and the program then stays open.
                    Registry.CurrentUser.DeleteSubKeyTree(Mainform.prefs.ras);
                    // Keeps closing() from writing the settings back at exit.
                    Mainform.pref.saveSettings = false;
                    MessageBox.Show("Registry entries have been deleted. The program will now close.", "Uninstall", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Application.Exit();
                }
                catch (Exception ex)
                {
                    Mainform.rootForm.errorize(ex);
                }
            }
        }

        private void close_Click(object sender, EventArgs e)
        {
            // Hiding rather than closing keeps this one instance for the next time it is opened.
            Hide();
        }

        private void Settings_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The window is built once, so closing by the user only hides it.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        /// <summary>
        /// titleDate sits outside the group box, so its TabIndex counts among the form's own
        /// controls, not the group's.
        /// </summary>
        private void InitializeComponent()
        {
            groupBox1 = new GroupBox();
            years = new CheckBox();
            months = new CheckBox();
            weeks = new CheckBox();
            days = new CheckBox();
            hours = new CheckBox();
            mins = new CheckBox();
            secs = new CheckBox();
            msecs = new CheckBox();
            titleDate = new CheckBox();
            uninstall = new Button();
            close = new Button();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // groupBox1
            groupBox1.Controls.Add(years);
            groupBox1.Controls.Add(months);
            groupBox1.Controls.Add(weeks);
            groupBox1.Controls.Add(days);
            groupBox1.Controls.Add(hours);
            groupBox1.Controls.Add(mins);
            groupBox1.Controls.Add(secs);
            groupBox1.Controls.Add(msecs);
            groupBox1.Location = new Point(12, 12);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(200, 130);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "Countdown values";
            // The checkboxes start from the flags pref has loaded; each is set before its
            // handler is wired, so building the window changes no flag.
            // years
            years.AutoSize = true;
            years.Checked = Mainform.pref.showYears;
            years.Location = new Point(10, 20);
            years.Name = "years";
            years.TabIndex = 0;
            years.Text = "Years";
            years.CheckedChanged += new EventHandler(option_CheckedChanged);
            // months
            months.AutoSize = true;
            months.Checked = Mainform.pref.showMonths;
            months.Location = new Point(10, 45);
            months.Name = "months";
            months.TabIndex = 1;
            months.Text = "Months";
            months.CheckedChanged += new EventHandler(option_CheckedChanged);
            // weeks
            weeks.AutoSize = true;
            weeks.Checked = Mainform.pref.showWeeks;
            weeks.Location = new Point(10, 70);
            weeks.Name = "weeks";
            weeks.TabIndex = 2;
            weeks.Text = "Weeks";
            weeks.CheckedChanged += new EventHandler(option_CheckedChanged);
            // days
            days.AutoSize = true;
            days.Checked = Mainform.pref.showDays;
            days.Location = new Point(10, 95);
            days.Name = "days";
            days.TabIndex = 3;
            days.Text = "Days";
            days.CheckedChanged += new EventHandler(option_CheckedChanged);
            // hours
            hours.AutoSize = true;
            hours.Checked = Mainform.pref.showHours;
            hours.Location = new Point(100, 20);
            hours.Name = "hours";
            hours.TabIndex = 4;
            hours.Text = "Hours";
            hours.CheckedChanged += new EventHandler(option_CheckedChanged);
            // mins
            mins.AutoSize = true;
            mins.Checked = Mainform.pref.showMins;
            mins.Location = new Point(100, 45);
            mins.Name = "mins";
            mins.TabIndex = 5;
            mins.Text = "Minutes";
            mins.CheckedChanged += new EventHandler(option_CheckedChanged);
            // secs
            secs.AutoSize = true;
            secs.Checked = Mainform.pref.showSecs;
            secs.Location = new Point(100, 70);
            secs.Name = "secs";
            secs.TabIndex = 6;
            secs.Text = "Seconds";
            secs.CheckedChanged += new EventHandler(option_CheckedChanged);
            // msecs
            msecs.AutoSize = true;
            msecs.Checked = Mainform.pref.showMSecs;
            msecs.Location = new Point(100, 95);
            msecs.Name = "msecs";
            msecs.TabIndex = 7;
            msecs.Text = "Milliseconds";
            msecs.CheckedChanged += new EventHandler(option_CheckedChanged);
            // titleDate
            titleDate.AutoSize = true;
            titleDate.Checked = Mainform.pref.titleDate;
            titleDate.Location = new Point(22, 150);
            titleDate.Name = "titleDate";
            titleDate.TabIndex = 1;
            titleDate.Text = "Show destination date in title bar";
            titleDate.CheckedChanged += new EventHandler(option_CheckedChanged);
            // uninstall
            uninstall.Location = new Point(12, 180);
            uninstall.Name = "uninstall";
            uninstall.Size = new Size(95, 25);
            uninstall.TabIndex = 2;
            uninstall.Text = "Uninstall";
            uninstall.UseVisualStyleBackColor = true;
            uninstall.Click += new EventHandler(uninstall_Click);
            // close
            close.Location = new Point(117, 180);
            close.Name = "close";
            close.Size = new Size(95, 25);
            close.TabIndex = 3;
            close.Text = "Close";
            close.UseVisualStyleBackColor = true;
            close.Click += new EventHandler(close_Click);
            // Settings
            ClientSize = new Size(224, 217);
            Controls.Add(groupBox1);
            Controls.Add(titleDate);
            Controls.Add(uninstall);
            Controls.Add(close);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Settings";
            Text = "Settings";
            FormClosing += new FormClosingEventHandler(Settings_FormClosing);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        private GroupBox groupBox1;
        private CheckBox years;
        private CheckBox months;
        private CheckBox weeks;
        private CheckBox days;
        private CheckBox hours;
        private CheckBox mins;
        private CheckBox secs;
        private CheckBox msecs;
        private CheckBox titleDate;
        private Button uninstall;
        private Button close;
    }
}
