/*
 * Tests the preset manager dialog by clicking its buttons and checking the results in two places:
 * the registry Presets key and the main window's pr list. Each test seeds the registry, starts the
 * main window, and then calls InManager. InManager runs the test's steps while the manager is open
 * and closes it before the checks run. The export/import test and the bad-line import test share
 * one temp file.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Timecounter;
using Xunit;

public class PresetManagerTests
{
    /// <summary>
    /// The text the Exam preset is expected to hold in the registry. ToString uses the current
    /// culture, so the test matches only if the code under test formats dates the same way.
    /// </summary>
    static readonly string Exam = new DateTime(2031, 2, 3, 4, 5, 6).ToString();
    /// <summary>
    /// The file that export writes and import reads; every test here uses the same path.
    /// </summary>
    static readonly string File = Path.Combine(Path.GetTempPath(), "timecounter-presets.txt");

    static T Find<T>(string name) where T : Control
    {
        return Harness.Find<T>(Mainform.pm, name);
    }

    /// <summary>Opens the manager from the main window, runs act in it, then closes it.</summary>
    static void InManager(Mainform main, Action act)
    {
        // The callback is registered before the click, because the click on button6 is what opens
        // the manager; act runs inside it and close then ends the dialog.
        Harness.OnDialog(delegate
        {
            act();
            Find<Button>("close").PerformClick();
        });
        Harness.Find<Button>(main, "button6").PerformClick();
    }

    [Fact]
    public void ExportDeleteImport_BringsThePresetsBack()
    {
        Harness.Seed(new DateTime(2030, 1, 1));
        Registry.CurrentUser.CreateSubKey(Harness.Key + @"\Presets").SetValue("Trip", new DateTime(2034, 5, 6).ToString());
        Mainform main = Harness.Start();
        // Removes the file left by an earlier run so that import can only read what this export
        // writes.
        System.IO.File.Delete(File);
        bool cleared = false;
        InManager(main, delegate
        {
            Harness.ChooseFile(File);
            Find<Button>("export").PerformClick();
            ListView list = Find<ListView>("list");
            // Always selects and deletes the first row, which relies on each delete removing its
            // row; otherwise the loop would never end.
            while (list.Items.Count > 0)
            {
                list.Items[0].Selected = true;
                Find<Button>("delete").PerformClick();
            }
            // Checked mid-dialog: both presets are gone from the registry, and pr is back to the
            // three entries that come before any preset.
            cleared = Harness.Presets().ValueCount == 0 && main.pr.Items.Count == 3;
            Harness.ChooseFile(File);
            Find<Button>("import").PerformClick();
        });
        Assert.True(cleared);
        Assert.Equal(Exam, Harness.Presets().GetValue("Exam"));
        Assert.Equal(new DateTime(2034, 5, 6).ToString(), Harness.Presets().GetValue("Trip"));
        // Skips the three leading entries and sorts the rest, because the test does not check the
        // order in which import adds entries.
        Assert.Equal(new object[] { "Exam", "Trip" }, main.pr.Items.Cast<object>().Skip(3).OrderBy(n => n));
    }

    [Fact]
    public void Rename_MovesTheValueAndTheListEntry_EmptyNameRefused()
    {
        Harness.Seed(new DateTime(2030, 1, 1));
        Mainform main = Harness.Start();
        bool refused = false;
        InManager(main, delegate
        {
            Find<ListView>("list").Items[0].Selected = true;
            // Queues an OK for the message box that the empty-name rename shows, so the click does
            // not block.
            Harness.Answer(DialogResult.OK);
            Find<Button>("rename").PerformClick();
            // The refusal counts only if Exam still exists after the first rename click.
            refused = Harness.Presets().GetValue("Exam") != null;
            Find<TextBox>("nameBox").Text = "Final exam";
            Find<Button>("rename").PerformClick();
        });
        Assert.True(refused);
        Assert.Null(Harness.Presets().GetValue("Exam"));
        Assert.Equal(Exam, Harness.Presets().GetValue("Final exam"));
        // Index 3 is the first slot after the three fixed entries.
        Assert.Equal("Final exam", main.pr.Items[3]);
    }

    [Fact]
    public void Import_ReportsABadLine_LoadsTheRest()
    {
        Harness.Seed(new DateTime(2030, 1, 1));
        Mainform main = Harness.Start();
        // With debug on, the bad line is reported in a Debug window instead of a message box that
        // would wait.
        Mainform.debug = true;
        // The second line's date part cannot be parsed, so only Good should load.
        System.IO.File.WriteAllLines(File, new[] { "Good\t" + new DateTime(2035, 1, 1), "Bad\tsoon" });
        InManager(main, delegate
        {
            Harness.ChooseFile(File);
            Find<Button>("import").PerformClick();
        });
        Assert.Equal(new DateTime(2035, 1, 1).ToString(), Harness.Presets().GetValue("Good"));
        Assert.Null(Harness.Presets().GetValue("Bad"));
        Assert.Contains("Good", main.pr.Items.Cast<object>());
        // Exactly one Debug window means the bad line was reported once.
        Assert.Single(Harness.OpenForms().OfType<Timecounter.Debug>());
    }
}
