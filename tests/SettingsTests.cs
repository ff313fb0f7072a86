/*
 * Opens the settings form from the main window through button4 and checks its effects. Changing a
 * check box takes effect straight away on the main window's vm label and title. Uninstalling
 * deletes the registry key and keeps it deleted through the end of the run.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using Timecounter;
using Xunit;

public class SettingsTests
{
    static Settings Open(Mainform main)
    {
        Harness.Find<Button>(main, "button4").PerformClick();
        // settingsForm is a shared static, so this confirms the click showed the form that is
        // returned.
        Assert.True(Mainform.settingsForm.Visible);
        return Mainform.settingsForm;
    }

    [Fact]
    public void SwitchingYearsOff_RemovesTheYearsLine()
    {
        Harness.Seed(new DateTime(2030, 1, 1));
        Mainform main = Harness.Start();
        // Setting Checked raises CheckedChanged, which must update vm without any other step.
        Harness.Find<CheckBox>(Open(main), "years").Checked = false;
        Assert.DoesNotContain("Years", Harness.Find<Label>(main, "vm").Text);
        Assert.Contains("Months", Harness.Find<Label>(main, "vm").Text);
    }

    [Fact]
    public void TitleOption_PutsTheDateInTheTitle()
    {
        Harness.Seed(new DateTime(2030, 1, 1));
        Mainform main = Harness.Start();
        Harness.Find<CheckBox>(Open(main), "titleDate").Checked = true;
        // The seeded date appears as a short date in brackets at the end of the title.
        Assert.EndsWith(" [" + new DateTime(2030, 1, 1).ToShortDateString() + "]", main.Text);
    }

    [Fact]
    public void Uninstall_RemovesTheKey_NothingIsWrittenBackAtExit()
    {
        Harness.Seed(new DateTime(2030, 1, 1));
        Harness.OnDialog(delegate (Form main)
        {
            Settings settings = Open((Mainform)main);
            // Two answers are queued, one for each message box the uninstall click shows, in
            // order.
            Harness.Answer(DialogResult.Yes, DialogResult.OK);
            Harness.Find<Button>(settings, "uninstall").PerformClick();
        });
        // The callback never exits, so the test depends on the uninstall click ending the run.
        Harness.RunMain();
        // The key is still absent after exit, so closing did not write the settings back.
        Assert.Null(Registry.CurrentUser.OpenSubKey(Harness.Key));
    }
}
