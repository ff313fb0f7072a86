/*
 * Runs a countdown window that shows the span between a target date and either the current time or
 * a chosen start date, in units from years down to milliseconds. Form1_Load publishes the form as
 * rootForm and then builds pref, whose constructor loads settings and presets from the current
 * user's registry, fills the form's controls and may start the timer; on a first run it writes
 * defaults and restarts the application instead. Timer ticks, the Refresh button and most control
 * changes call rv, which measures the span and formats each enabled unit through getLeft. Presets
 * are stored as name/date-string pairs in a registry subkey and mirrored by the pr list, whose
 * first three entries are built-ins computed from the clock. Display flags, the refresh interval
 * and the target date are written back when the application exits.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
   

#endregion
namespace Timecounter
{
    public class Mainform : System.Windows.Forms.Form
    {
        /// <summary>
        /// Names of the stored presets as returned by getPresets, appended to pr after the three
        /// built-in entries.
        /// </summary>
        string[] presets;
        /// <summary>
        /// The target date. Every span calculation uses it, and it is kept in step with dtp by
        /// dtp_ValueChanged, syncTime and pr_SelectedIndexChanged.
        /// </summary>
        DateTime t;
        /// <summary>
        /// The last computed span, always stored as a non-negative value. rv and button1_Click both
        /// overwrite it.
        /// </summary>
        TimeSpan d;
        string summary;
        /// <summary>
        /// Raw LastValueTo string read by the pref constructor; "nothing" means the registry value
        /// was missing.
        /// </summary>
        string tv;
        /// <summary>
        /// Records whether the timer was running when the window was minimized, so mnmz can restart
        /// it on restore. This is separate from pref.running.
        /// </summary>
        bool running;
        /// <summary>
        /// Selects how errorize reports an exception: a Debug window with the full exception text,
        /// or a message box with only its message.
        /// </summary>
        public static bool debug;
        public static Settings settingsForm;
        /// <summary>
        /// The pref constructor and setReg reach the form's controls through this field, so it must
        /// be set before new pref() runs.
        /// </summary>
        public static Mainform rootForm;
        public static PresetManager pm;
        /// <summary>
        /// The single pref instance. Its closing is called on application exit, and it is handed to
        /// the preset manager before that dialog opens.
        /// </summary>
        public static pref prefs;
        public static Helpform hf;
        /// <summary>
        /// Base window title. dtp_ValueChanged appends the short target date when titleDate is on.
        /// </summary>
        string name = "Count--";
        public Mainform()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Custom display format applied to both date pickers by setCustomFormats at the end of
        /// Form1_Load.
        /// </summary>
        public static string cformat = "dd.MM.yyyy dddd, HH:mm:ss";
        /// <summary>
        /// Holds the display settings in static fields together with the two open registry keys.
        /// Its constructor either initializes the registry or loads from it and pushes the values
        /// into Mainform.rootForm's controls.
        /// </summary>
        public class pref
        {
            public string ras;
            public string pres;
            public static RegistryKey rk;
            public static RegistryKey rkp;
            public static bool showYears;
            public static bool showMonths;
            public static bool showWeeks;
            public static bool showDays;
            public static bool showHours;
            public static bool showMins;
            public static bool showSecs;
            public static bool showMSecs;
            public static bool saveSettings;
            /// <summary>
            /// Preset name to stored value, rebuilt from the Presets subkey on each getPresets
            /// call.
            /// </summary>
            public static Hashtable pn;
            /// <summary>
            /// Set by dP_Click just before it removes the selected list item, so that
            /// pr_SelectedIndexChanged ignores one selection change and clears the flag.
            /// </summary>
            public static bool presetRemoving;
            /// <summary>
            /// Current countdown state, kept by button2_Click and saved as autoRun so the next
            /// start can begin counting at once.
            /// </summary>
            public static bool running;
            public static bool titleDate;
            /// <summary>
            /// Closes and reopens the main key, then writes tb.Value as a DWORD under the value
            /// name chosen by opt. Any other opt writes nothing.
            /// </summary>
            public void setReg(string opt)
            {
                ras = "Software\\valbedex\\Count--";
                rk.Close();
                rk = Registry.CurrentUser.CreateSubKey(ras);
                switch (opt)
                {
                    case "significant":
                        rk.SetValue("significantDigits", Mainform.rootForm.tb.Value, RegistryValueKind.DWord);
                        break;
                    case "autoset":
                        rk.SetValue("autoSetDigits", Mainform.rootForm.tb.Value, RegistryValueKind.DWord);
                        break;
                }
            }
            /// <summary>
            /// Seeds the Presets subkey on first run with name/date-string pairs. The strings must
            /// parse with DateTime.Parse, because pr_SelectedIndexChanged reads presets that way.
            /// </summary>
            private void addDefaults(RegistryKey r)
            {
                r.SetValue("The Year 2k","2000-01-01 00:00:00");
                r.SetValue("Program's first creation date","2007-01-27 12:01:29");
                r.SetValue("Program creator's birthday =P","1989-12-07 08:00:00");
                r.SetValue("The Year 3k","3000-01-01 00:00:00");
            }
            public pref()
            {
                ras = "Software\\valbedex\\Count--";
                pres = "Software\\valbedex\\Count--\\Presets";
                rk = Registry.CurrentUser.CreateSubKey(ras);
                rkp = Registry.CurrentUser.CreateSubKey(pres);
                // A missing LastValueTo is taken as a first run, which the "nothing" default makes
                // visible.
                Mainform.rootForm.tv = (string)rk.GetValue("LastValueTo", "nothing");
                saveSettings = true;
                pn = new Hashtable();
                // First run writes every setting: booleans as "true"/"false" strings, and the
                // refresh interval as a DWORD taken from trackBar1's designer value.
                if (Mainform.rootForm.tv == "nothing")
                {
                    rk.SetValue("LastValueTo", Mainform.randomTime());
                    rk.SetValue("showYears", "true");
                    rk.SetValue("showMonths", "true");
                    rk.SetValue("showWeeks", "true");
                    rk.SetValue("showDays", "true");
                    rk.SetValue("showHours", "true");
                    rk.SetValue("showMins", "true");
                    rk.SetValue("showSecs", "true");
                    rk.SetValue("showMSecs", "true");
                    rk.SetValue("autoRun", "false");
                    rk.SetValue("titleDate", "false");
                    rk.SetValue("refreshInt", Mainform.rootForm.trackBar1.Value, RegistryValueKind.DWord);
                    // Cleared so closing does not write over the defaults just stored while the
                    // application shuts down for the restart.
                    saveSettings = false;
                    addDefaults(rkp);
                    // Restarting runs the constructor again, and it now takes the else branch
                    // because LastValueTo exists.
                    Application.Restart();
                }
                else
                {
                    try
                    {
                        // Any exception in this block falls to the catch. That includes an
                        // unparsable date, a non-boolean string, a non-integer value, or a refresh
                        // interval outside trackBar1's 25–1025 range.
                        Mainform.rootForm.dtp.Value = DateTime.Parse(Mainform.rootForm.tv);
                        Mainform.rootForm.t = Mainform.rootForm.dtp.Value;
                        Mainform.rootForm.textBox2.Text = Mainform.rootForm.dtp.Value.ToString();
                        // Flags are stored as strings and parsed back, so a value such as "yes"
                        // throws and triggers the reset below.
                        showYears = Boolean.Parse((string)rk.GetValue("showYears", "true"));
                        showMonths = Boolean.Parse((string)rk.GetValue("showMonths", "true"));
                        showWeeks = Boolean.Parse((string)rk.GetValue("showWeeks", "true"));
                        showDays = Boolean.Parse((string)rk.GetValue("showDays", "true"));
                        showHours = Boolean.Parse((string)rk.GetValue("showHours", "true"));
                        showMins = Boolean.Parse((string)rk.GetValue("showMins", "true"));
                        showSecs = Boolean.Parse((string)rk.GetValue("showSecs", "true"));
                        showMSecs = Boolean.Parse((string)rk.GetValue("showMSecs", "true"));
                        running = Boolean.Parse((string)rk.GetValue("autoRun", "false"));
                        titleDate = bool.Parse((string)rk.GetValue("titleDate", "false"));
                        Mainform.rootForm.trackBar1.Value = (int)rk.GetValue("refreshInt", 50);
                        // tb keeps the TrackBar default range of 0–10, so a stored value outside
                        // it throws here.
                        Mainform.rootForm.tb.Value = (int)rk.GetValue("significantDigits", 2);
                        // Keeps the timer period in step with the restored slider, because
                        // trackBar1_Scroll only fires on user scrolling.
                        Mainform.rootForm.tmr.Interval = Mainform.rootForm.trackBar1.Value;
                        // getPresets returns null after showing its own warning; the list then
                        // keeps only the built-in entries.
                        Mainform.rootForm.presets = getPresets() ?? new string[0];
                        Mainform.rootForm.pr.Items.AddRange(Mainform.rootForm.presets);
                        // With autoRun saved as true, the start button's handler is called
                        // directly, which starts the timer and sets the button text.
                        if (running)
                        {
                            Mainform.rootForm.button2_Click(null, null);
                        }
                    }
                    catch
                    {
                        // Falls back to the date Form1_Load assigned to t before constructing
                        // pref, and writes it back so the next start can parse it.
                        Mainform.rootForm.presets = new string[0];
                        Mainform.rootForm.dtp.Value = Mainform.rootForm.t;
                        rk.SetValue("LastValueTo", Mainform.rootForm.dtp.Value);
                        MessageBox.Show("Could not read value from " + rk.Name + " in registry. Value has been reset.");
                    }
                }
            }
            /// <summary>
            /// Runs from Application_ApplicationExit. When saveSettings is false, as after a first
            /// run, nothing is written.
            /// </summary>
            public void closing()
            {
                if (saveSettings)
                {
                    rk.SetValue("showYears", showYears.ToString());
                    rk.SetValue("showMonths", showMonths.ToString());
                    rk.SetValue("showWeeks", showWeeks.ToString());
                    rk.SetValue("showDays", showDays.ToString());
                    rk.SetValue("showHours", showHours.ToString());
                    rk.SetValue("showMins", showMins.ToString());
                    rk.SetValue("showSecs", showSecs.ToString());
                    rk.SetValue("showMSecs", showMSecs.ToString());
                    rk.SetValue("refreshInt", Mainform.rootForm.trackBar1.Value, RegistryValueKind.DWord);
                    // A DateTime is stored in its string form, which the constructor later reads
                    // back with DateTime.Parse.
                    rk.SetValue("LastValueTo", Mainform.rootForm.dtp.Value);
                    rk.SetValue("autoRun", running.ToString());
                    rk.SetValue("titleDate", titleDate.ToString());
                }
            }
            /// <summary>
            /// Returns the value names of the Presets subkey and refills pn with their values. Any
            /// failure shows a warning and returns null, which the constructor replaces with an
            /// empty array.
            /// </summary>
            public string[] getPresets()
            {
                string[] presets;
                try
                {
                    presets = rkp.GetValueNames();
                    pn.Clear();
                    // The loop bound is re-read from the key, while the names come from the
                    // earlier GetValueNames call.
                    for (int i = 0; i < rkp.ValueCount; i++)
                    {
                        pn[presets[i]] = rkp.GetValue(presets[i]);
                    }
                }
                catch
                {
                    MessageBox.Show("Presets list is damaged!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    presets = null;
                }
                return presets;
            }
        }
        /// <summary>
        /// Builds a date from ten years before to ten years after the current year, any month, day
        /// of that month and time of day.
        /// </summary>
        public static DateTime randomTime()
        {
            DateTime tnow = DateTime.Now;
            Random r = new Random();
            // Random.Next excludes its upper bound, so +11 allows years up to ten after the
            // current one, and 13 allows December.
            int year = r.Next(tnow.Year - 10, tnow.Year + 11);
            int month = r.Next(1, 13);
            // DaysInMonth + 1 makes the month's last day reachable; for example, a 30-day month
            // gives Next(1, 31).
            return new DateTime(year, month, r.Next(1, DateTime.DaysInMonth(year, month) + 1), r.Next(0, 24), r.Next(0, 60), r.Next(0, 60));
        }
        /// <summary>
        /// Order matters here. t gets a fallback date before pref can use it, rootForm is set
        /// before new pref(), and the display is refreshed only after settings have been loaded.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            t = new DateTime(2007, 06, 15, 12, 00, 00);
            running = false;
            this.Resize += new EventHandler(mnmz);
            rootForm = this;
            prefs = new pref();
            settingsForm = new Settings();
            pm = new PresetManager();
            hf = new Helpform();
            // Called once by hand to set the window title and textBox2 from the loaded target
            // date, then rv fills the countdown text.
            dtp_ValueChanged(this, null);
            rv(this, null);
            Application.ApplicationExit += new EventHandler(Application_ApplicationExit);
            tabControl1.DoubleClick += new EventHandler(tabControl1_DoubleClick);
            prgvers.Text = "Program version v" + Application.ProductVersion;
            pref.presetRemoving = false;
            setCustomFormats(cformat);
        }

        /// <summary>
        /// Double-clicking the tab strip opens the preset manager only while the Presets tab is
        /// selected.
        /// </summary>
        private void tabControl1_DoubleClick(object sender, EventArgs e)
        {
            if (tabControl1.SelectedTab.Text == "Presets")
            {
                button6_Click(this, null);
            }
        } 

        /// <summary>
        /// Handles exceptions caught in the preset and list handlers; the debug flag selects the
        /// detailed window.
        /// </summary>
        public void errorize(Exception ex)
        {
            if (debug)
            {
                Debug dg = new Debug();
                dg.Show();
                dg.textBox1.Text = ex.ToString();
            }
            else
            {
                MessageBox.Show("An unknown error has occured in Count--" + Environment.NewLine + ex.Message, "Unhandled Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        } 
        /// <summary>
        /// Both pickers already use DateTimePickerFormat.Custom from InitializeComponent, so this
        /// string decides what they show.
        /// </summary>
        private void setCustomFormats(string format)
        {
            dtp.CustomFormat = format;
            frm.CustomFormat = format;
        }
        public void Application_ApplicationExit(object sender, EventArgs e)
        {
            prefs.closing();
        }
        /// <summary>
        /// The timer stops while the window is minimized and restarts on restore only if it was
        /// running at minimize time.
        /// </summary>
        private void mnmz(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
            {
                if (tmr.Enabled)
                {
                    running = true;
                    tmr.Stop();
                }
                else
                {
                    running = false;
                }
            }
            else
            {
                if (running)
                {
                    tmr.Start();
                }
            }
        }
        /// <summary>
        /// Toggles the timer. Refresh Values is disabled while ticks refresh the display, and
        /// pref.running is kept for saving as autoRun.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (tmr.Enabled)
            {
                tmr.Stop();
                button2.Text = "Start Countdown";
                button3.Enabled = true;
                pref.running = false;
            }
            else
            {
                // Refreshes the Home tab's copy of the target before counting starts.
                textBox2.Text = t.ToString();
                tmr.Start();
                button2.Text = "Stop Countdown";
                button3.Enabled = false;
                pref.running = true;
            }
        } 
        /// <summary>
        /// Returns ts in the unit picked by type (0 years … 9 ms), rounded to sd decimals. With auto
        /// digits on, sd is first raised to at least type and the decimals become sd - type, so
        /// smaller units with larger numbers show fewer decimals.
        /// </summary>
        private double getLeft(short type, TimeSpan ts, int sd)
        {
            double d;
            bool autoDigits = au.Checked;
            // Raising sd to type keeps sd - type from going below zero, since Math.Round throws
            // for negative digits. Example: sd = 2, type 9 → sd = 9 → 0 decimals for milliseconds
            // with auto on; with auto off every unit keeps sd decimals.
            if (autoDigits && sd < type)
            {
                sd = type;
            }
            // Example with auto on and sd = 4: years keep 4 decimals, months 3, weeks 2, days 1,
            // and hours 0. Minutes raise sd to 5 and get 0 decimals. A 36-hour span with sd = 2
            // shows 2 days, since 1.5 rounds to the even value, and 36 hours.
            switch (type)
            {
                // 365.25 is an average year in days, and 30.4375 is that value divided by 12,
                // giving an average month.
                case 0: d = Math.Round(ts.TotalDays / 365.25, sd); break;
                case 1:
                    if (autoDigits)
                    {
                        d = Math.Round(ts.TotalDays / 30.4375, sd - 1);
                    }
                    else
                    {
                        d = Math.Round(ts.TotalDays / 30.4375, sd);
                    }
                    break;
                case 2:
                    if (autoDigits)
                    {
                        d = Math.Round(ts.TotalDays / 7d, sd - 2);
                    }
                    else
                    {
                        d = Math.Round(ts.TotalDays / 7d, sd);
                    }
                    break;
                case 3:
                    if (autoDigits)
                    {
                        d = Math.Round(ts.TotalDays, sd - 3);
                    }
                    else
                    {
                        d = Math.Round(ts.TotalDays, sd);
                    }
                    break;
                case 4:
                    if (autoDigits)
                    {
                        d = Math.Round(ts.TotalHours, sd - 4);
                    }
                    else
                    {
                        d = Math.Round(ts.TotalHours, sd);
                    }
                    break;
                case 5:
                    if (autoDigits)
                    {
                        d = Math.Round(ts.TotalMinutes, sd - 5);
                    }
                    else
                    {
                        d = Math.Round(ts.TotalMinutes, sd);
                    }
                    break;
                case 7:
                    if (autoDigits)
                    {
                        d = Math.Round(ts.TotalSeconds, sd - 7);
                    }
                    else
                    {
                        d = Math.Round(ts.TotalSeconds, sd);
                    }
                    break;
                case 9:
                    if (autoDigits)
                    {
                        d = Math.Round(ts.TotalMilliseconds, sd - 9);
                    }
                    else
                    {
                        d = Math.Round(ts.TotalMilliseconds, sd);
                    }
                    break;
                // Codes 6 and 8 and any other value give 0. rv only passes 0–5, 7 and 9.
                default: d = 0; break;
            }
            return d;
        }
        /// <summary>
        /// Tick and "Refresh Values" handler. d is always non-negative; tud records the direction.
        /// When uct is unchecked this measures from frm instead of the present time.
        /// </summary>
        public void rv(object sender, EventArgs e)
        {
            string tud;
            // With uct unchecked the start point is frm, so ticks produce the same text every
            // time.
            DateTime from = uct.Checked ? DateTime.Now : frm.Value;
            if (t > from)
            {
                d = t - from;
                tud = "left";
            }
            else
            {
                d = from - t;
                tud = "passed";
            }
            // The text is rebuilt from empty on each call, adding one line for each enabled unit
            // in order from years to milliseconds.
            vm.Text = "";
            if (pref.showYears)
            {
                vm.Text = vm.Text + getLeft(0, d, tb.Value) + " Years " + tud + Environment.NewLine + Environment.NewLine;
            }
            if (pref.showMonths)
            {
                vm.Text = vm.Text + getLeft(1, d, tb.Value) + " Months " + tud + Environment.NewLine + Environment.NewLine;
            }
            if (pref.showWeeks)
            {
                vm.Text = vm.Text + getLeft(2, d, tb.Value) + " Weeks " + tud + Environment.NewLine + Environment.NewLine;
            }
            if (pref.showDays)
            {
                vm.Text = vm.Text + getLeft(3, d, tb.Value) + " Days " + tud + Environment.NewLine + Environment.NewLine;
            }
            if (pref.showHours)
            {
                vm.Text = vm.Text + getLeft(4, d, tb.Value) + " Hours " + tud + Environment.NewLine + Environment.NewLine;
            }
            if (pref.showMins)
            {
                vm.Text = vm.Text + getLeft(5, d, tb.Value) + " Minutes " + tud + Environment.NewLine + Environment.NewLine;
            }
            if (pref.showSecs)
            {
                vm.Text = vm.Text + getLeft(7, d, tb.Value) + " Seconds " + tud + Environment.NewLine + Environment.NewLine;
            }
            if (pref.showMSecs)
            {
                vm.Text = vm.Text + getLeft(9, d, tb.Value) + " Milliseconds " + tud + Environment.NewLine + Environment.NewLine;
            }
            // If every show flag is off, a hint is shown in place of an empty panel.
            if (vm.Text == "")
            {
                vm.Text = "No value selected for countdown." + Environment.NewLine + "Please select values from Settings menu.";
            }
        } 
        /// <summary>
        /// The interval is in milliseconds, limited by the slider to 25–1025.
        /// </summary>
        private void trackBar1_Scroll(object sender, EventArgs e)
        {
            tmr.Interval = trackBar1.Value;
        } 
        /// <summary>
        /// Also called directly from Form1_Load. Setting dtp.Value elsewhere raises it only when
        /// the value actually changes.
        /// </summary>
        public void dtp_ValueChanged(object sender, EventArgs e)
        {
            t = dtp.Value;
            textBox2.Text = t.ToString();
            if (pref.titleDate)
            {
                this.Text = name + " [" + t.ToShortDateString() + "]";
            }
            else
            {
                this.Text = name;
            }
        }
        /// <summary>
        /// Checking the box switches back to live counting. Unchecking it measures between two
        /// fixed dates, so the start button is disabled.
        /// </summary>
        private void uct_CheckedChanged(object sender, EventArgs e)
        {
            if (uct.Checked == true)
            {
                rv(null, null);
                frm.Enabled = false;
                button2.Enabled = true;
            }
            else
            {
                // button2_Click toggles the timer, so it is called only while the timer is
                // enabled, which stops it.
                if (tmr.Enabled)
                {
                    button2_Click(null, null);
                }
                rv(null, null);
                frm.Enabled = true;
                button2.Enabled = false;
            }
        }
        private void frm_ValueChanged(object sender, EventArgs e)
        {
            rv(null, null);
        }

        /// <summary>
        /// Copies every unit regardless of the show flags, using tb.Value decimals without the auto
        /// reduction. With uct unchecked the span runs from frm.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // The header text is the same in both directions; only the sign of the subtraction
            // differs.
            summary = "";
            if (uct.Checked == true)
            {
                if (t > DateTime.Now)
                {
                    d = t - DateTime.Now;
                    summary = summary + "Total time span values between " + DateTime.Now.ToString() + " and " + dtp.Value.ToString();
                }
                else
                {
                    d = DateTime.Now - t;
                    summary = summary + "Total time span values between " + DateTime.Now.ToString() + " and " + dtp.Value.ToString();
                }
            }
            else
            {
                if (t > frm.Value)
                {
                    d = t - frm.Value;
                    summary = summary + "Total time span values between " + frm.Value.ToString() + " and " + dtp.Value.ToString();
                }
                else
                {
                    d = frm.Value - t;
                    summary = summary + "Total time span values between " + frm.Value.ToString() + " and " + dtp.Value.ToString();
                }
            }
            // Plain division with tb.Value decimals for every unit. For example, a 10-day span
            // with 2 decimals gives 1.43 weeks.
            summary = summary + ":" + Environment.NewLine + Environment.NewLine;
            summary = summary + Math.Round(d.TotalDays / 365.25, tb.Value) + " Years" + Environment.NewLine;
            summary = summary + Math.Round(d.TotalDays / 30.4375, tb.Value) + " Months" + Environment.NewLine;
            summary = summary + Math.Round(d.TotalDays / 7, tb.Value) + " Weeks" + Environment.NewLine;
            summary = summary + Math.Round(d.TotalDays, tb.Value) + " Days" + Environment.NewLine;
            summary = summary + Math.Round(d.TotalHours, tb.Value) + " Hours" + Environment.NewLine;
            summary = summary + Math.Round(d.TotalMinutes, tb.Value) + " Minutes" + Environment.NewLine;
            summary = summary + Math.Round(d.TotalSeconds, tb.Value) + " Seconds" + Environment.NewLine;
            summary = summary + Math.Round(d.TotalMilliseconds, tb.Value) + " Milliseconds" + Environment.NewLine;
            Clipboard.SetText(summary);
        }
        /// <summary>
        /// Moves the target to the selected entry. Indexes 0–2 are computed from the current clock,
        /// and later entries are parsed from the registry.
        /// </summary>
        private void pr_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips the one selection change caused by dP_Click removing an item.
            if (pref.presetRemoving)
            {
                pref.presetRemoving = false;
            }
            else
            {
                if (pr.SelectedItem != null)
                {
                    // For a ListBox, Text is the selected item's text, which for stored presets is
                    // the registry value name.
                    switch (pr.Text)
                    {
                        case "Next year":
                            t = new DateTime(DateTime.Now.Year + 1, 1, 1);
                            break;
                        case "Beginning of this year":
                            t = new DateTime(DateTime.Now.Year, 1, 1);
                            break;
                        case "This year's christmas":
                            t = new DateTime(DateTime.Now.Year, 12, 25, 0, 0, 0);
                            break;
                        default:
                            try
                            {
                                // If the stored string fails to parse, errorize reports it and t
                                // keeps its previous value for the lines below.
                                t = DateTime.Parse((string)pref.rkp.GetValue(pr.Text));
                            }
                            catch (Exception ex)
                            {
                                errorize(ex);
                            }
                            break;
                    }
                    // Raises dtp_ValueChanged when the date differs, which re-sets t and updates
                    // the title.
                    dtp.Value = t;
                    pbx.Text = t.ToString();
                    rv(null, null);
                    // Only stored presets, at index 3 or higher, can be deleted.
                    if (pr.SelectedIndex > 2)
                    {
                        dP.Enabled = true;
                    }
                    else
                    {
                        dP.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes the display and saves the digits at once, unlike the other settings, which are
        /// saved on exit.
        /// </summary>
        private void tb_Scroll(object sender, EventArgs e)
        {
            rv(null, null);
            prefs.setReg("significant");
        }

        /// <summary>
        /// Clicking the read-only target text opens the Date &amp; Time tab, where dtp is.
        /// </summary>
        private void tb2clk(object sender, EventArgs e)
        {
            tabControl1.SelectTab(1);
        }
        private void button4_Click(object sender, EventArgs e)
        {
            settingsForm.Show();
            settingsForm.BringToFront();
        }

        private void button5_Click(object sender, EventArgs e)
        {
            t = randomTime();
            syncTime();
        }
        /// <summary>
        /// Used after t is changed in code: it mirrors t into textBox2 and dtp, then recomputes.
        /// </summary>
        private void syncTime()
        {
            textBox2.Text = t.ToString();
            dtp.Value = t;
            rv(this, null);
        }

        /// <summary>
        /// A blank name is replaced by the formatted date, and only that case shows the first
        /// confirmation. The name is the registry value name, so it must be unique. On a duplicate
        /// of a stored preset the user is asked to overwrite, and the list entry is moved to the
        /// end; the name of a built-in entry is refused.
        /// </summary>
        public void addPreset(TextBox ftb, DateTime ft)
        {
            // Set only when the name was blank and generated from the date; it controls the
            // confirmation shown on success.
            bool fromButton = false;
            if (ftb.Text.Trim() == "")
            {
                ftb.Text = ft.ToLongDateString() + ", " + ft.ToLongTimeString();
                fromButton = true;
            }
            int sameNumber = -1;
            // Keeps the last matching index. Indexes 0–2 are the built-in entries, whose dates
            // pr_SelectedIndexChanged computes and never reads from the registry, so their names
            // are refused.
            for (int i = 0; i < pr.Items.Count; i++)
            {
                if (ftb.Text == pr.Items[i].ToString())
                {
                    sameNumber = i;
                }
            }
            if (sameNumber == -1)
            {
                try
                {
                    // Stored as the date's string form so pr_SelectedIndexChanged can parse it
                    // back.
                    pref.rkp.SetValue(ftb.Text, ft.ToString());
                    pr.Items.Add(ftb.Text);
                    if (fromButton)
                    {
                        MessageBox.Show("Preset added", "Count--", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                catch (Exception ex)
                {
                    errorize(ex);
                }
            }
            else if (sameNumber < 3)
            {
                MessageBox.Show("A built-in preset has this name. Please choose another name.", "Duplicate Name", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                if (MessageBox.Show("A preset with the same name already exists. Do you want to overwrite it?", "Duplicate Name", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    try
                    {
                        pref.rkp.SetValue(ftb.Text, ft.ToString());
                        // The value is overwritten in place in the registry, while the list entry
                        // is removed and appended.
                        pr.Items.RemoveAt(sameNumber);
                        pr.Items.Add(ftb.Text);
                        MessageBox.Show("Preset added.", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        ftb.Text = "";
                    }
                    catch (Exception ex)
                    {
                        errorize(ex);
                    }
                }
            }
        }

        /// <summary>
        /// Saves the current target t under the typed name, then clears the box whatever the
        /// result.
        /// </summary>
        private void ap_Click(object sender, EventArgs e)
        {
            addPreset(presetNameBox, t);
            presetNameBox.Text = "";
        }

        /// <summary>
        /// Deletes the selected stored preset from the registry first, and touches the list only if
        /// that succeeds.
        /// </summary>
        private void dP_Click(object sender, EventArgs e)
        {
            try
            {
                // The true argument makes a missing value throw, which errorize reports while the
                // list stays unchanged.
                pref.rkp.DeleteValue(pr.Text, true);
                // Must be set before Remove, because the removal changes the selection and runs
                // pr_SelectedIndexChanged.
                pref.presetRemoving = true;
                pr.Items.Remove(pr.SelectedItem);
                dP.Enabled = false;
                pbx.Text = "";
            }
            catch (Exception ex)
            {
                errorize(ex);
            }
        }
        /// <summary>
        /// Gives the preset manager the shared pref instance, then shows it modally, blocking this
        /// form until it closes.
        /// </summary>
        public void button6_Click(object sender, EventArgs e)
        {
            pm.pref = prefs;
            pm.ShowDialog();
        }
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            hf.Show();
            hf.getHelp();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires their handlers. tmr.Tick and button3 both call rv, pr
        /// starts with the three built-in entries that other code addresses by index 0–2, and frm
        /// and dP start disabled.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Mainform));
            tabControl1 = new TabControl();
            tabPage1 = new TabPage();
            button5 = new Button();
            au = new CheckBox();
            label1 = new Label();
            trackBar1 = new TrackBar();
            label7 = new Label();
            label6 = new Label();
            textBox2 = new TextBox();
            label5 = new Label();
            tb = new TrackBar();
            tabPage2 = new TabPage();
            presetNameBox = new TextBox();
            ap = new Button();
            uct = new CheckBox();
            frm = new DateTimePicker();
            label3 = new Label();
            label2 = new Label();
            dtp = new DateTimePicker();
            tabPage4 = new TabPage();
            pbx = new TextBox();
            dP = new Button();
            pr = new ListBox();
            aboutPage = new TabPage();
            prgvers = new Label();
            label4 = new Label();
            linkLabel1 = new LinkLabel();
            button2 = new Button();
            tmr = new Timer(components);
            button3 = new Button();
            groupBox1 = new GroupBox();
            vm = new Label();
            button1 = new Button();
            button4 = new Button();
            button6 = new Button();
            toolTip1 = new ToolTip(components);
            tabControl1.SuspendLayout();
            tabPage1.SuspendLayout();
            ((ISupportInitialize)trackBar1).BeginInit();
            ((ISupportInitialize)tb).BeginInit();
            tabPage2.SuspendLayout();
            tabPage4.SuspendLayout();
            aboutPage.SuspendLayout();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // tabControl1
            tabControl1.Controls.Add(tabPage1);
            tabControl1.Controls.Add(tabPage2);
            tabControl1.Controls.Add(tabPage4);
            tabControl1.Controls.Add(aboutPage);
            tabControl1.Location = new Point(12, 12);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new Size(214, 259);
            tabControl1.TabIndex = 2;
            toolTip1.SetToolTip(tabControl1, resources.GetString("tabControl1.ToolTip"));
            // tabPage1
            tabPage1.BackColor = SystemColors.ControlLightLight;
            tabPage1.Controls.Add(button5);
            tabPage1.Controls.Add(au);
            tabPage1.Controls.Add(label1);
            tabPage1.Controls.Add(trackBar1);
            tabPage1.Controls.Add(label7);
            tabPage1.Controls.Add(label6);
            tabPage1.Controls.Add(textBox2);
            tabPage1.Controls.Add(label5);
            tabPage1.Controls.Add(tb);
            tabPage1.Location = new Point(4, 22);
            tabPage1.Name = "tabPage1";
            tabPage1.Padding = new Padding(3);
            tabPage1.Size = new Size(206, 233);
            tabPage1.TabIndex = 0;
            tabPage1.Text = "Home";
            tabPage1.UseVisualStyleBackColor = true;
            // button5
            button5.Location = new Point(134, 23);
            button5.Name = "button5";
            button5.Size = new Size(65, 22);
            button5.TabIndex = 16;
            button5.Text = "Random";
            toolTip1.SetToolTip(button5, "Randomize the destination date/time to any time between ten years past and future of today's year.");
            button5.UseVisualStyleBackColor = true;
            button5.Click += new EventHandler(button5_Click);
            // au
            au.AutoSize = true;
            au.Checked = true;
            au.CheckState = CheckState.Checked;
            au.Location = new Point(12, 102);
            au.Name = "au";
            au.Size = new Size(184, 17);
            au.TabIndex = 15;
            au.Text = "Set significant digits proportionally";
            toolTip1.SetToolTip(au, "If checked, the significant digits after the decimal points will be reduced for long numbers.\r\nChecking this is recommended.");
            au.UseVisualStyleBackColor = true;
            // label1
            label1.AutoSize = true;
            label1.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 162);
            label1.Location = new Point(44, 213);
            label1.Name = "label1";
            label1.Size = new Size(156, 13);
            label1.TabIndex = 14;
            label1.Text = "Count--, written by valbedex";
            toolTip1.SetToolTip(label1, "More information is on About tab.");
            // trackBar1
            trackBar1.Location = new Point(6, 149);
            trackBar1.Maximum = 1025;
            trackBar1.Minimum = 25;
            trackBar1.Name = "trackBar1";
            trackBar1.Size = new Size(194, 45);
            trackBar1.TabIndex = 13;
            trackBar1.TickFrequency = 100;
            toolTip1.SetToolTip(trackBar1, "The time between each refresh while countdown is running.\r\nThe less this value is, the quicker values resfresh but setting this too low may result in high CPU usage.");
            trackBar1.Value = 50;
            trackBar1.Scroll += new EventHandler(trackBar1_Scroll);
            // label7
            label7.AutoSize = true;
            label7.Location = new Point(9, 133);
            label7.Name = "label7";
            label7.Size = new Size(82, 13);
            label7.TabIndex = 12;
            label7.Text = "Refresh Interval";
            // label6
            label6.AutoSize = true;
            label6.Location = new Point(9, 50);
            label6.Name = "label6";
            label6.Size = new Size(85, 13);
            label6.TabIndex = 11;
            label6.Text = "Significant Digits";
            // textBox2
            textBox2.Cursor = Cursors.Arrow;
            textBox2.Location = new Point(6, 24);
            textBox2.Name = "textBox2";
            textBox2.Size = new Size(122, 20);
            textBox2.TabIndex = 10;
            toolTip1.SetToolTip(textBox2, "Represents the destination date/time.\r\nJust click to go to the Date & Time tab to set this.");
            textBox2.Click += new EventHandler(tb2clk);
            // label5
            label5.AutoSize = true;
            label5.Location = new Point(9, 8);
            label5.Name = "label5";
            label5.Size = new Size(76, 13);
            label5.TabIndex = 9;
            label5.Text = "Countdown to:";
            // tb
            tb.LargeChange = 1;
            tb.Location = new Point(6, 66);
            tb.Name = "tb";
            tb.Size = new Size(194, 45);
            tb.TabIndex = 8;
            toolTip1.SetToolTip(tb, "Number of significant digits after the decimal point.");
            tb.Value = 2;
            tb.Scroll += new EventHandler(tb_Scroll);
            // tabPage2
            tabPage2.Controls.Add(presetNameBox);
            tabPage2.Controls.Add(ap);
            tabPage2.Controls.Add(uct);
            tabPage2.Controls.Add(frm);
            tabPage2.Controls.Add(label3);
            tabPage2.Controls.Add(label2);
            tabPage2.Controls.Add(dtp);
            tabPage2.Location = new Point(4, 22);
            tabPage2.Name = "tabPage2";
            tabPage2.Padding = new Padding(3);
            tabPage2.Size = new Size(206, 233);
            tabPage2.TabIndex = 1;
            tabPage2.Text = "Date & Time";
            tabPage2.UseVisualStyleBackColor = true;
            // presetNameBox
            presetNameBox.Location = new Point(6, 160);
            presetNameBox.Name = "presetNameBox";
            presetNameBox.Size = new Size(194, 20);
            presetNameBox.TabIndex = 15;
            toolTip1.SetToolTip(presetNameBox, "To add a preset, type it's name here and click the Add Preset button.");
            // ap
            ap.Location = new Point(62, 186);
            ap.Name = "ap";
            ap.Size = new Size(75, 23);
            ap.TabIndex = 14;
            ap.Text = "Add Preset";
            toolTip1.SetToolTip(ap, "Adds a preset of the current destination time for quicker later access.");
            ap.UseVisualStyleBackColor = true;
            ap.Click += new EventHandler(ap_Click);
            // uct
            uct.AutoSize = true;
            uct.Checked = true;
            uct.CheckState = CheckState.Checked;
            uct.Location = new Point(9, 97);
            uct.Name = "uct";
            uct.Size = new Size(108, 17);
            uct.TabIndex = 13;
            uct.Text = "Use Current Time";
            toolTip1.SetToolTip(uct, "Check to use the current time for the countdown to the destination date/time.");
            uct.UseVisualStyleBackColor = true;
            uct.CheckedChanged += new EventHandler(uct_CheckedChanged);
            // frm
            frm.Enabled = false;
            frm.Format = DateTimePickerFormat.Custom;
            frm.Location = new Point(6, 71);
            frm.Name = "frm";
            frm.Size = new Size(194, 20);
            frm.TabIndex = 11;
            toolTip1.SetToolTip(frm, "If Use Current Time is not checked, a specified time can be set here to calculate time between two different dates.");
            frm.ValueChanged += new EventHandler(frm_ValueChanged);
            // label3
            label3.AutoSize = true;
            label3.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 162);
            label3.Location = new Point(6, 55);
            label3.Name = "label3";
            label3.Size = new Size(38, 13);
            label3.TabIndex = 10;
            label3.Text = "From:";
            // label2
            label2.AutoSize = true;
            label2.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 162);
            label2.Location = new Point(6, 7);
            label2.Name = "label2";
            label2.Size = new Size(26, 13);
            label2.TabIndex = 9;
            label2.Text = "To:";
            // dtp
            dtp.Format = DateTimePickerFormat.Custom;
            dtp.Location = new Point(6, 23);
            dtp.Name = "dtp";
            dtp.Size = new Size(194, 20);
            dtp.TabIndex = 8;
            toolTip1.SetToolTip(dtp, "Destination time to countdown");
            dtp.ValueChanged += new EventHandler(dtp_ValueChanged);
            // tabPage4
            tabPage4.Controls.Add(pbx);
            tabPage4.Controls.Add(dP);
            tabPage4.Controls.Add(pr);
            tabPage4.Location = new Point(4, 22);
            tabPage4.Name = "tabPage4";
            tabPage4.Size = new Size(206, 233);
            tabPage4.TabIndex = 3;
            tabPage4.Text = "Presets";
            tabPage4.UseVisualStyleBackColor = true;
            // pbx
            pbx.Location = new Point(84, 208);
            pbx.Name = "pbx";
            pbx.ReadOnly = true;
            pbx.Size = new Size(119, 20);
            pbx.TabIndex = 2;
            toolTip1.SetToolTip(pbx, "Date/time stored on the selected preset.");
            // dP
            dP.Enabled = false;
            dP.Location = new Point(3, 206);
            dP.Name = "dP";
            dP.Size = new Size(75, 24);
            dP.TabIndex = 1;
            dP.Text = "Delete";
            toolTip1.SetToolTip(dP, "Deletes the selected preset. Some application-level presets can't be deleted.");
            dP.UseVisualStyleBackColor = true;
            dP.Click += new EventHandler(dP_Click);
            // pr
            pr.Items.AddRange(new object[] {
                "Next year",
                "Beginning of this year",
                "This year's christmas"});
            pr.Location = new Point(0, 3);
            pr.Name = "pr";
            pr.Size = new Size(203, 199);
            pr.TabIndex = 0;
            toolTip1.SetToolTip(pr, "List of the presets. Select one to change the destination date/time to the preset.\r\nTo manage the presets, click the Preset Manager button on the bottom of the window.");
            pr.SelectedIndexChanged += new EventHandler(pr_SelectedIndexChanged);
            // aboutPage
            aboutPage.Controls.Add(prgvers);
            aboutPage.Controls.Add(label4);
            aboutPage.Controls.Add(linkLabel1);
            aboutPage.Location = new Point(4, 22);
            aboutPage.Name = "aboutPage";
            aboutPage.Padding = new Padding(3);
            aboutPage.Size = new Size(206, 233);
            aboutPage.TabIndex = 4;
            aboutPage.Text = "About";
            aboutPage.UseVisualStyleBackColor = true;
            // prgvers
            prgvers.AutoSize = true;
            prgvers.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 162);
            prgvers.Location = new Point(3, 217);
            prgvers.Name = "prgvers";
            prgvers.Size = new Size(51, 13);
            prgvers.TabIndex = 1;
            prgvers.Text = "prgvers";
            toolTip1.SetToolTip(prgvers, "Your installed version of Count--");
            // label4
            label4.AutoSize = true;
            label4.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 162);
            label4.Location = new Point(34, 61);
            label4.Name = "label4";
            label4.Size = new Size(140, 98);
            label4.TabIndex = 0;
            label4.Text = "Count--\r\nWritten by valbedex\r\n\r\nThis is a free software.\r\n\r\nDistribute freely without\r\nmodifying the contents.";
            label4.TextAlign = ContentAlignment.MiddleCenter;
            // linkLabel1
            linkLabel1.AutoSize = true;
            linkLabel1.Location = new Point(88, 180);
            linkLabel1.Name = "linkLabel1";
            linkLabel1.Size = new Size(29, 13);
            linkLabel1.TabIndex = 2;
            linkLabel1.TabStop = true;
            linkLabel1.Text = "Help";
            linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(linkLabel1_LinkClicked);
            // button2
            button2.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 162);
            button2.Location = new Point(12, 277);
            button2.Name = "button2";
            button2.Size = new Size(256, 28);
            button2.TabIndex = 3;
            button2.Text = "Start Countdown";
            toolTip1.SetToolTip(button2, "Starts/Stops the countdown to the destination date/time.\r\nThe countdown takes place in realtime and constantly updated with a refresh interval which can be set on Home tab.");
            button2.UseVisualStyleBackColor = true;
            button2.Click += new EventHandler(button2_Click);
            // tmr
            tmr.Interval = 50;
            tmr.Tick += new EventHandler(rv);
            // button3
            button3.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 162);
            button3.Location = new Point(150, 230);
            button3.Name = "button3";
            button3.Size = new Size(75, 23);
            button3.TabIndex = 3;
            button3.Text = "Refresh Values";
            toolTip1.SetToolTip(button3, "Refresh the countdown values manually if countdown is stopped.");
            button3.UseVisualStyleBackColor = true;
            button3.Click += new EventHandler(rv);
            // groupBox1
            groupBox1.Controls.Add(vm);
            groupBox1.Controls.Add(button3);
            groupBox1.Controls.Add(button1);
            groupBox1.Location = new Point(232, 12);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(231, 259);
            groupBox1.TabIndex = 7;
            groupBox1.TabStop = false;
            groupBox1.Text = "Countdown Area";
            // vm
            vm.AutoSize = true;
            vm.Location = new Point(6, 22);
            vm.Name = "vm";
            vm.Size = new Size(36, 195);
            vm.TabIndex = 14;
            vm.Text = "Line 1\r\n\r\nLine 2\r\n\r\nLine 3\r\n\r\nLine 4\r\n\r\nLine 5\r\n\r\nLine 6\r\n\r\nLine 7\r\n\r\nLine 8";
            // button1
            button1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 162);
            button1.Location = new Point(6, 230);
            button1.Name = "button1";
            button1.Size = new Size(138, 23);
            button1.TabIndex = 12;
            button1.Text = "Copy to Clipboard";
            toolTip1.SetToolTip(button1, "Copies the countdown values to clipboard so you can paste it into any text area.\r\nThis may interfere with some clipbard monitoring programs, in such case, you may get an exception. Just try again.");
            button1.UseVisualStyleBackColor = true;
            button1.Click += new EventHandler(button1_Click);
            // button4
            button4.Location = new Point(274, 277);
            button4.Name = "button4";
            button4.Size = new Size(84, 28);
            button4.TabIndex = 13;
            button4.Text = "Settings";
            toolTip1.SetToolTip(button4, "Opens the Settings window where you can select countdown options and set other settings of Count--.\r\nYou can also uninstall Count-- (delete registry entries) here.");
            button4.UseVisualStyleBackColor = true;
            button4.Click += new EventHandler(button4_Click);
            // button6
            button6.Location = new Point(364, 277);
            button6.Name = "button6";
            button6.Size = new Size(99, 28);
            button6.TabIndex = 14;
            button6.Text = "Preset Manager";
            toolTip1.SetToolTip(button6, "Opens the Preset Manager where you can import presets from or export settings to files, delete/rename current presets or add new presets.");
            button6.UseVisualStyleBackColor = true;
            button6.Click += new EventHandler(button6_Click);
            // toolTip1
            toolTip1.AutoPopDelay = 10000;
            toolTip1.InitialDelay = 700;
            toolTip1.IsBalloon = true;
            toolTip1.ReshowDelay = 300;
            toolTip1.ToolTipIcon = ToolTipIcon.Info;
            toolTip1.ToolTipTitle = "Count--";
            // Mainform
            AcceptButton = button2;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(475, 317);
            Controls.Add(button6);
            Controls.Add(groupBox1);
            Controls.Add(button4);
            Controls.Add(button2);
            Controls.Add(tabControl1);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.Fixed3D;
            HelpButton = true;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            Name = "Mainform";
            Text = "Count--";
            Load += new EventHandler(Form1_Load);
            tabControl1.ResumeLayout(false);
            tabPage1.ResumeLayout(false);
            tabPage1.PerformLayout();
            ((ISupportInitialize)trackBar1).EndInit();
            ((ISupportInitialize)tb).EndInit();
            tabPage2.ResumeLayout(false);
            tabPage2.PerformLayout();
            tabPage4.ResumeLayout(false);
            tabPage4.PerformLayout();
            aboutPage.ResumeLayout(false);
            aboutPage.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
        }

        private IContainer components;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TabPage tabPage4;
        private Button button2;
        /// <summary>
        /// Its Tick runs rv. The interval comes from trackBar1 and is restored from the registry by
        /// pref.
        /// </summary>
        private Timer tmr;
        private Button button3;
        /// <summary>
        /// Significant-digits slider. Its value is passed to getLeft as sd and is used directly by
        /// button1_Click.
        /// </summary>
        private TrackBar tb;
        private TextBox textBox2;
        private Label label5;
        private TrackBar trackBar1;
        private Label label7;
        private Label label6;
        private GroupBox groupBox1;
        private DateTimePicker dtp;
        private Label label1;
        private Button button1;
        private Label label3;
        private Label label2;
        private DateTimePicker frm;
        private CheckBox uct;
        /// <summary>
        /// Preset list: built-ins at indexes 0–2, then stored presets in registry order, with newly
        /// added ones appended.
        /// </summary>
        public ListBox pr;
        private CheckBox au;
        private Button button4;
        private TabPage aboutPage;
        private Label label4;
        private LinkLabel linkLabel1;
        private Label vm;
        private Label prgvers;
        private TextBox presetNameBox;
        private Button ap;
        private Button dP;
        private Button button5;
        private TextBox pbx;
        private Button button6;
        private ToolTip toolTip1;
    }
}
