/*
 * Checks that the About tab's help link shows the shared help window with the help text filled in.
 */
using System;
using System.Windows.Forms;
using Timecounter;
using Xunit;

public class HelpformTests
{
    [Fact]
    public void HelpLink_OpensTheHelpWindowWithItsText()
    {
        Harness.Seed(new DateTime(2030, 1, 1));
        Mainform main = Harness.Start();
        Harness.Find<TabControl>(main, "tabControl1").SelectedIndex = 3;
        LinkLabel link = Harness.Find<LinkLabel>(main, "linkLabel1");
        // LinkClicked follows only user input, so it is raised through OnLinkClicked.
        Harness.Raise(link, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(link.Links[0]));
        Assert.True(Mainform.hf.Visible);
        Assert.Contains("Preset Manager", Harness.Find<TextBox>(Mainform.hf, "textBox1").Text);
    }
}
