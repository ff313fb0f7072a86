/*
 * Drives the main window through the harness. Most tests seed the registry, start Mainform, work
 * its controls by name, and check the countdown label, timer, registry, clipboard or preset list.
 * StartWithFixedSpan measures between two pickers so the numbers don't depend on the clock.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Timecounter;
using Xunit;

public class MainformTests
{
    /// <summary>
    /// The order in which the countdown label and the clipboard list the units when all of them are
    /// switched on.
    /// </summary>
    static readonly string[] Units = { "Years", "Months", "Weeks", "Days", "Hours", "Minutes", "Seconds", "Milliseconds" };

    static string[] Lines(Mainform main)
    {
        return Harness.Find<Label>(main, "vm").Text.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
    }

    /// <summary>
    /// Measures from a From time to one day, one hour, one minute and 1.5 seconds later.
    /// </summary>
    static Mainform StartWithFixedSpan()
    {
        Harness.Seed(new DateTime(2030, 1, 1));
        Mainform main = Harness.Start();
        DateTime from = new DateTime(2030, 1, 1);
        // With Use Current Time off, the span runs from frm instead of from now.
        Harness.Find<CheckBox>(main, "uct").Checked = false;
        Harness.Find<DateTimePicker>(main, "frm").Value = from;
        // 90061.5 s = 86400 + 3600 + 60 + 1.5, that is one day, one hour, one minute and 1.5
        // seconds.
        Harness.Find<DateTimePicker>(main, "dtp").Value = from.AddSeconds(90061.5);
        // button3 (Refresh Values) recomputes the label once for the new pickers.
        Harness.Find<Button>(main, "button3").PerformClick();
        return main;
    }

    [Fact]
    public void Start_RestoresTheStoredSettings()
    {
        DateTime target = new DateTime(2031, 5, 6, 7, 8, 9);
        RegistryKey rk = Harness.Seed(target);
        // Each value overrides what Seed wrote, so every assertion below traces back to one stored
        // setting.
        rk.SetValue("showWeeks", "false");
        rk.SetValue("refreshInt", 300, RegistryValueKind.DWord);
        rk.SetValue("significantDigits", 3, RegistryValueKind.DWord);
        rk.SetValue("autoRun", "true");
        Mainform main = Harness.Start();
        Assert.Equal(target, Harness.Find<DateTimePicker>(main, "dtp").Value);
        Assert.Equal(target.ToString(), Harness.Find<TextBox>(main, "textBox2").Text);
        Assert.DoesNotContain(Lines(main), l => l.Contains("Weeks"));
        Assert.Equal(300, Harness.Field<System.Windows.Forms.Timer>(main, "tmr").Interval);
        Assert.Equal(3, Harness.Find<TrackBar>(main, "tb").Value);
        Assert.Contains("Exam", main.pr.Items.Cast<object>());
        // autoRun "true" starts the countdown on load, so the timer runs and the toggle offers
        // Stop.
        Assert.True(Harness.Field<System.Windows.Forms.Timer>(main, "tmr").Enabled);
        Assert.Equal("Stop Countdown", Harness.Find<Button>(main, "button2").Text);
    }

    [Fact]
    public void CountdownArea_ShowsLeftOrPassedForTheUnitsSwitchedOn()
    {
        Harness.Seed(DateTime.Now.AddYears(2));
        Mainform main = Harness.Start();
        // Cutting from the first space drops the number and keeps text such as " Years left".
        Assert.Equal(Units.Select(u => " " + u + " left"), Lines(main).Select(l => l.Substring(l.IndexOf(' '))));
        Harness.Find<DateTimePicker>(main, "dtp").Value = DateTime.Now.AddYears(-2);
        Harness.Find<Button>(main, "button3").PerformClick();
        Assert.Equal(Units.Select(u => " " + u + " passed"), Lines(main).Select(l => l.Substring(l.IndexOf(' '))));
        // SetValue with a null target works only on static fields, so these show flags are
        // statics; switching them all off leaves no unit to show.
        foreach (FieldInfo flag in typeof(Mainform.pref).GetFields().Where(f => f.Name.StartsWith("show")))
        {
            flag.SetValue(null, false);
        }
        Harness.Find<Button>(main, "button3").PerformClick();
        Assert.StartsWith("No value selected for countdown.", Lines(main)[0]);
    }

    [Fact]
    public void StartStopCountdown_TogglesTheTimerAndManualRefresh()
    {
        Harness.Seed(new DateTime(2030, 1, 1));
        Mainform main = Harness.Start();
        Button toggle = Harness.Find<Button>(main, "button2");
        System.Windows.Forms.Timer tmr = Harness.Field<System.Windows.Forms.Timer>(main, "tmr");
        toggle.PerformClick();
        Assert.True(tmr.Enabled);
        Assert.Equal("Stop Countdown", toggle.Text);
        Assert.False(Harness.Find<Button>(main, "button3").Enabled);
        toggle.PerformClick();
        Assert.False(tmr.Enabled);
        Assert.Equal("Start Countdown", toggle.Text);
        Assert.True(Harness.Find<Button>(main, "button3").Enabled);
    }

    [Fact]
    public void FromTime_SpanRunsFromTheFromPicker()
    {
        Mainform main = StartWithFixedSpan();
        // Proportional digits (on by default) leave hours and seconds with no decimals.
        Assert.Contains("25 Hours left", Lines(main));
        // 90061.5 s shows as 90062, so the value is rounded, not truncated; likewise 90061.5 /
        // 3600 = 25.017 shows as 25.
        Assert.Contains("90062 Seconds left", Lines(main));
    }

    [Fact]
    public void HomeTab_DigitsAndRefreshInterval()
    {
        Mainform main = StartWithFixedSpan();
        // Clearing au turns off proportional digits; the label changes only after the manual
        // refresh.
        Harness.Find<CheckBox>(main, "au").Checked = false;
        Harness.Find<Button>(main, "button3").PerformClick();
        // Without proportional digits every unit keeps the two chosen decimals.
        Assert.Contains(25.02 + " Hours left", Lines(main));
        Assert.Contains(90061.5 + " Seconds left", Lines(main));
        TrackBar tb = Harness.Find<TrackBar>(main, "tb");
        tb.Value = 4;
        // Setting Value from code raises no Scroll, so OnScroll is called to run the handler as a
        // drag would.
        Harness.Raise(tb, "OnScroll", EventArgs.Empty);
        // With four digits, 25.017083 rounds to 25.0171, and the label updates without another
        // manual refresh.
        Assert.Contains(25.0171 + " Hours left", Lines(main));
        Assert.Equal(4, Registry.CurrentUser.OpenSubKey(Harness.Key).GetValue("significantDigits"));
        TrackBar interval = Harness.Find<TrackBar>(main, "trackBar1");
        interval.Value = 700;
        Harness.Raise(interval, "OnScroll", EventArgs.Empty);
        Assert.Equal(700, Harness.Field<System.Windows.Forms.Timer>(main, "tmr").Interval);
    }

    [Fact]
    public void TargetDate_SetsTheTargetBox_TextBoxOpensTheDateTab_RandomPicksATarget()
    {
        Harness.Seed(new DateTime(2030, 1, 1));
        Mainform main = Harness.Start();
        DateTimePicker dtp = Harness.Find<DateTimePicker>(main, "dtp");
        TextBox textBox2 = Harness.Find<TextBox>(main, "textBox2");
        Assert.Equal(Mainform.cformat, dtp.CustomFormat);
        DateTime target = new DateTime(2032, 7, 8, 9, 10, 11);
        dtp.Value = target;
        Assert.Equal(target.ToString(), textBox2.Text);
        // Seed stores titleDate false, so no bracket appears in the title.
        Assert.DoesNotContain("[", main.Text);
        Harness.Raise(textBox2, "OnClick", EventArgs.Empty);
        Assert.Equal(1, Harness.Find<TabControl>(main, "tabControl1").SelectedIndex);
        // button5 is Random: any pick lands within ten years either side of this year, and the
        // text box follows it.
        Harness.Find<Button>(main, "button5").PerformClick();
        Assert.InRange(dtp.Value.Year, DateTime.Now.Year - 10, DateTime.Now.Year + 10);
        Assert.Equal(dtp.Value.ToString(), textBox2.Text);
    }

    [Fact]
    public void RandomTime_ReachesTheWholeRange()
    {
        int year = DateTime.Now.Year;
        // Over 3000 draws, the Contains checks require that the lowest and highest year and the
        // top month, day, hour, minute and second each turn up.
        DateTime[] picks = Enumerable.Range(0, 3000).Select(i => Mainform.randomTime()).ToArray();
        Assert.All(picks, p => Assert.InRange(p.Year, year - 10, year + 10));
        Assert.Contains(picks, p => p.Year == year - 10);
        Assert.Contains(picks, p => p.Year == year + 10);
        Assert.Contains(picks, p => p.Month == 12);
        Assert.Contains(picks, p => p.Day == 31);
        Assert.Contains(picks, p => p.Hour == 23);
        Assert.Contains(picks, p => p.Minute == 59);
        Assert.Contains(picks, p => p.Second == 59);
    }

    [Fact]
    public void CopyToClipboard_CopiesEveryUnit_PositiveWhenFromIsLater()
    {
        Harness.Seed(new DateTime(2030, 1, 1));
        Mainform main = Harness.Start();
        DateTime to = DateTime.Now.AddYears(2);
        Harness.Find<CheckBox>(main, "uct").Checked = false;
        // From is seven days after To, so the span is negative, yet the copied values are expected
        // as positive numbers.
        Harness.Find<DateTimePicker>(main, "frm").Value = to.AddDays(7);
        Harness.Find<DateTimePicker>(main, "dtp").Value = to;
        Harness.Find<Button>(main, "button1").PerformClick();
        // The clipboard text is a header line, then one "number unit" line per unit in Units
        // order.
        string[] lines = Clipboard.GetText().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
        Assert.StartsWith("Total time span values between ", lines[0]);
        Assert.Equal(Units, lines.Skip(1).Select(l => l.Substring(l.IndexOf(' ') + 1)));
        Assert.Contains("1 Weeks", lines);
        // Seven days gives exactly 1 week and 7 x 24 = 168 hours.
        Assert.Contains("168 Hours", lines);
    }

    [Fact]
    public void PresetsTab_LoadsBuiltInAndStoredPresets_DeletesStoredOnes()
    {
        Harness.Seed(new DateTime(2030, 1, 1));
        Mainform main = Harness.Start();
        DateTimePicker dtp = Harness.Find<DateTimePicker>(main, "dtp");
        Button dP = Harness.Find<Button>(main, "dP");
        Harness.Find<TabControl>(main, "tabControl1").SelectedIndex = 2;
        // Next year is built in: it resolves to 1 January of next year, and Delete stays disabled
        // for it.
        main.pr.SelectedItem = "Next year";
        Assert.Equal(new DateTime(DateTime.Now.Year + 1, 1, 1), dtp.Value);
        Assert.False(dP.Enabled);
        main.pr.SelectedItem = "Exam";
        Assert.Equal(new DateTime(2031, 2, 3, 4, 5, 6), dtp.Value);
        Assert.Equal(dtp.Value.ToString(), Harness.Find<TextBox>(main, "pbx").Text);
        dP.PerformClick();
        Assert.DoesNotContain("Exam", main.pr.Items.Cast<object>());
        Assert.Null(Harness.Presets().GetValue("Exam"));
        Assert.Equal("", Harness.Find<TextBox>(main, "pbx").Text);
    }

    [Fact]
    public void DefaultPresets_ReadTheSameUnderEveryCulture()
    {
        Harness.Seed(new DateTime(2030, 1, 1));
        Harness.Start();
        // What the first start writes before it restarts.
        typeof(Mainform.pref).GetMethod("addDefaults", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Mainform.prefs, new object[] { Mainform.pref.rkp });
        Mainform.rootForm.Dispose();
        Mainform main = Harness.Start();
        // With debug on, any error lands in the Debug window instead of a message box.
        Mainform.debug = true;
        CultureInfo before = Thread.CurrentThread.CurrentCulture;
        try
        {
            // "" is the invariant culture, and en-US and de-DE order day and month differently, so
            // the stored default texts must read the same under all three.
            foreach (string culture in new[] { "", "en-US", "de-DE" })
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
                main.pr.SelectedItem = "Program creator's birthday =P";
                Assert.Equal(new DateTime(1989, 12, 7, 8, 0, 0), Harness.Find<DateTimePicker>(main, "dtp").Value);
                main.pr.SelectedItem = "Program's first creation date";
                Assert.Equal(new DateTime(2007, 1, 27, 12, 1, 29), Harness.Find<DateTimePicker>(main, "dtp").Value);
            }
        }
        finally
        {
            Thread.CurrentThread.CurrentCulture = before;
        }
    }

    [Fact]
    public void AddPreset_BlankNameBecomesTheDate_DuplicateAsksToOverwrite()
    {
        Harness.Seed(new DateTime(2030, 1, 1));
        Mainform main = Harness.Start();
        DateTime target = new DateTime(2032, 7, 8, 9, 10, 11);
        Harness.Find<DateTimePicker>(main, "dtp").Value = target;
        Harness.Find<TabControl>(main, "tabControl1").SelectedIndex = 1;
        // Queued before the click because the box opens inside it: one answer for the one box a
        // blank-named add raises.
        Harness.Answer(DialogResult.OK);
        Harness.Find<Button>(main, "ap").PerformClick();
        // A blank name becomes the long date, a comma and a space, and the long time, all in the
        // current culture.
        string name = target.ToLongDateString() + ", " + target.ToLongTimeString();
        Assert.Equal(target.ToString(), Harness.Presets().GetValue(name));
        Assert.Equal(name, main.pr.Items[main.pr.Items.Count - 1]);
        Harness.Find<TextBox>(main, "presetNameBox").Text = "Exam";
        // Yes accepts overwriting the seeded Exam, and OK closes the box that follows.
        Harness.Answer(DialogResult.Yes, DialogResult.OK);
        Harness.Find<Button>(main, "ap").PerformClick();
        Assert.Equal(target.ToString(), Harness.Presets().GetValue("Exam"));
        // The overwritten name ends up last in the list and appears only once.
        Assert.Equal("Exam", main.pr.Items[main.pr.Items.Count - 1]);
        Assert.Single(main.pr.Items.Cast<object>(), "Exam");
    }

    [Fact]
    public void Minimize_PausesARunningCountdown_RestoreResumesIt()
    {
        Harness.Seed(new DateTime(2030, 1, 1));
        Mainform main = Harness.Start();
        System.Windows.Forms.Timer tmr = Harness.Field<System.Windows.Forms.Timer>(main, "tmr");
        Harness.Find<Button>(main, "button2").PerformClick();
        main.WindowState = FormWindowState.Minimized;
        // The pause follows a window event, so Until keeps pumping messages until the timer stops.
        Assert.True(Harness.Until(() => !tmr.Enabled));
        // Activating a minimized window restores it, as the task bar does.
        main.Activate();
        Assert.True(Harness.Until(() => tmr.Enabled));
    }
}
