/*
 * Runs the real program through Harness.RunMain and acts from the OnDialog callback, which gets
 * control once the main window is shown. One test passes /debug and checks that errorize writes
 * the exception text into the Debug window. The other test changes the date, interval and a button
 * state, closes the window, and then reads the saved values from the registry.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using Timecounter;
using Xunit;

public class ProgramTests
{
    [Fact]
    public void DebugSwitch_SendsErrorsToTheDebugWindow()
    {
        Harness.Seed(new DateTime(2030, 1, 1));
        string shown = null;
        Harness.OnDialog(delegate
        {
            // Without the switch errorize would wait on a message box.
            if (!Mainform.debug)
            {
                Application.Exit();
                return;
            }
            // Captures the Debug window's text before Application.Exit, since the forms are gone
            // once RunMain returns.
            Mainform.rootForm.errorize(new InvalidOperationException("boom"));
            foreach (Form f in Harness.OpenForms())
            {
                if (f is Timecounter.Debug)
                {
                    shown = ((Timecounter.Debug)f).textBox1.Text;
                }
            }
            Application.Exit();
        });
        Harness.RunMain("/debug");
        Assert.True(Mainform.debug);
        Assert.Contains("System.InvalidOperationException: boom", shown);
    }

    [Fact]
    public void ClosingTheMainWindow_SavesTheSettings()
    {
        Harness.Seed(new DateTime(2030, 1, 1));
        DateTime target = new DateTime(2033, 3, 4, 5, 6, 7);
        Harness.OnDialog(delegate (Form main)
        {
            Harness.Find<DateTimePicker>(main, "dtp").Value = target;
            TrackBar interval = Harness.Find<TrackBar>(main, "trackBar1");
            interval.Value = 525;
            // Setting Value does not raise Scroll, so the test raises it by hand for the interval
            // handler to see 525.
            Harness.Raise(interval, "OnScroll", EventArgs.Empty);
            // The test relies on this click to make autoRun read "True" once the settings are
            // saved.
            Harness.Find<Button>(main, "button2").PerformClick();
            main.Close();
        });
        Harness.RunMain();
        RegistryKey rk = Registry.CurrentUser.OpenSubKey(Harness.Key);
        Assert.Equal(target.ToString(), rk.GetValue("LastValueTo"));
        // Compared as a boxed int, so this passes only if refreshInt is stored as a number rather
        // than text.
        Assert.Equal(525, rk.GetValue("refreshInt"));
        Assert.Equal("True", rk.GetValue("autoRun"));
    }
}
