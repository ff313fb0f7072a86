using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Timecounter;
using Xunit;

// The program keeps its state in statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Seeds the registry that pref reads, starts Mainform as Program does, and drives the modal
/// windows the program opens.
/// </summary>
static class Harness
{
    public const string Key = @"Software\valbedex\Count--";

    /// <summary>
    /// Closes what an earlier test left open and writes what a first start leaves behind, so pref
    /// takes its restore branch (the first-run branch restarts the process).
    /// </summary>
    public static RegistryKey Seed(DateTime target)
    {
        Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);
        foreach (Form open in new List<Form>(OpenForms()))
        {
            open.Dispose();
        }
        Mainform.debug = false;
        Registry.CurrentUser.DeleteSubKeyTree(Key, false);
        RegistryKey rk = Registry.CurrentUser.CreateSubKey(Key);
        rk.SetValue("LastValueTo", target.ToString());
        foreach (string flag in new[] { "showYears", "showMonths", "showWeeks", "showDays", "showHours", "showMins", "showSecs", "showMSecs" })
        {
            rk.SetValue(flag, "true");
        }
        rk.SetValue("autoRun", "false");
        rk.SetValue("titleDate", "false");
        rk.SetValue("refreshInt", 50, RegistryValueKind.DWord);
        Registry.CurrentUser.CreateSubKey(Key + @"\Presets").SetValue("Exam", new DateTime(2031, 2, 3, 4, 5, 6).ToString());
        return rk;
    }

    public static RegistryKey Presets()
    {
        return Registry.CurrentUser.OpenSubKey(Key + @"\Presets");
    }

    /// <summary>The main window as Program's Application.Run shows it.</summary>
    public static Mainform Start()
    {
        Mainform main = new Mainform();
        main.Show();
        Application.DoEvents();
        return main;
    }

    /// <summary>Runs Program.Main, which returns when the program exits.</summary>
    public static void RunMain(params string[] args)
    {
        typeof(Mainform).Assembly.EntryPoint.Invoke(null, new object[] { args });
    }

    public static IEnumerable<Form> OpenForms()
    {
        foreach (Form f in Application.OpenForms)
        {
            yield return f;
        }
    }

    public static T Find<T>(Control root, string name) where T : Control
    {
        return (T)root.Controls.Find(name, true)[0];
    }

    /// <summary>Raises an event that only user input raises, such as a TrackBar's Scroll.</summary>
    public static void Raise(Control c, string onEvent, EventArgs e)
    {
        c.GetType().GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { e });
    }

    public static T Field<T>(object o, string name)
    {
        return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
    }

    /// <summary>Runs act on the newest window once the next modal loop goes idle.</summary>
    public static void OnDialog(Action<Form> act)
    {
        EventHandler idle = null;
        idle = delegate
        {
            Application.Idle -= idle;
            act(Application.OpenForms[Application.OpenForms.Count - 1]);
        };
        Application.Idle += idle;
    }

    /// <summary>Answers the next message boxes, one answer each, in order.</summary>
    public static void Answer(params DialogResult[] answers)
    {
        Queue<DialogResult> left = new Queue<DialogResult>(answers);
        Form answered = null;
        EventHandler idle = null;
        idle = delegate
        {
            Form box = Application.OpenForms[Application.OpenForms.Count - 1];
            if (box.Modal && box != answered)
            {
                answered = box;
                box.DialogResult = left.Dequeue();
                if (left.Count == 0)
                {
                    Application.Idle -= idle;
                }
            }
        };
        Application.Idle += idle;
    }

    /// <summary>Types a path into Mono's file dialog and accepts it.</summary>
    public static void ChooseFile(string path)
    {
        OnDialog(delegate (Form dialog)
        {
            foreach (Control c in dialog.Controls)
            {
                ComboBox box = c as ComboBox;
                if (box != null && box.DropDownStyle == ComboBoxStyle.DropDown)
                {
                    box.Text = path;
                }
            }
            foreach (Control c in dialog.Controls)
            {
                if (c is Button && (c.Text == "Save" || c.Text == "Open"))
                {
                    ((Button)c).PerformClick();
                    return;
                }
            }
        });
    }

    /// <summary>Pumps events until the condition holds or three seconds pass.</summary>
    public static bool Until(Func<bool> condition)
    {
        for (int i = 0; i < 30 && !condition(); i++)
        {
            Application.DoEvents();
            Thread.Sleep(100);
        }
        return condition();
    }
}
