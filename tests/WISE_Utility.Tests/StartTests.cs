/*
 * Two tests drive the running form through AppRun. The first writes a language choice into
 * Setting.xml between runs and checks the texts shown. It then switches the language by menu and
 * checks that the choice is in the file and comes back after a restart. The second opens the About
 * dialog and checks its title and labels.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using WISE_Utility;
using Xunit;

public class StartTests
{
    [Fact]
    public void Start_ShowsTheLanguageSettingXmlNames_AndKeepsTheMenuChoiceForTheNextStart()
    {
        using (var app = new AppRun())
        {
            // Stopped first so that the Setting.xml written next is what the program reads on its
            // following start.
            app.Stop();
            File.WriteAllText(Path.Combine(app.Folder, "Setting.xml"), "<Setting><Language STATUS=\"zh_SC\" /></Setting>");
            app.Start();
            Assert.Equal("WISE设置工具", app.UI(() => app.Form.Text));
            Assert.Equal("1. 扫描装置", app.UI(() => app.Control<Label>("step1TitleLabel").Text));

            // Call runs the handler on the UI thread and waits, so the switched texts are in place
            // when the asserts read them.
            app.Call("traditionalChinese_ToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Equal("WISE設定工具", app.UI(() => app.Form.Text));
            Assert.Equal("IP位址", app.UI(() => app.Form.step2DataGridView.Columns["Address"].HeaderText));
            app.Stop();

            // Read only after Stop, so the file is checked as the next start will find it.
            var setting = new XmlDocument();
            setting.Load(Path.Combine(app.Folder, "Setting.xml"));
            Assert.Equal("zh_TW", ((XmlElement)setting.SelectSingleNode("/Setting/Language")).GetAttribute("STATUS"));
            app.Start();
            Assert.Equal("WISE設定工具", app.UI(() => app.Form.Text));
            Assert.True(app.UI(() => app.Get<ToolStripMenuItem>("traditionalChinese_ToolStripMenuItem").Checked));
        }
    }

    [Fact]
    public void About_OpensWithTheProgramsTitleAndVersionAndCloses()
    {
        using (var app = new AppRun())
        {
            // English is chosen first, so the title and labels checked below are the English texts
            // whatever language the program started in.
            app.Call("english_ToolStripMenuItem_Click", null, EventArgs.Empty);
            // Click rather than Call: the handler shows a dialog, and a waiting Invoke would not
            // return until it closed.
            app.Click("aboutToolStripMenuItem_Click");
            AboutForm about = app.Dialog<AboutForm>();
            Assert.Equal("About", about.Text);
            Assert.Contains(about.Controls.OfType<Label>(), label => label.Text == "WISE Utility");
            Assert.Contains(about.Controls.OfType<Label>(), label => Regex.IsMatch(label.Text, @"^Version \d+(\.\d+)+$"));
            // Close runs on the dialog's own UI thread through Invoke; the wait after it confirms
            // the dialog is hidden.
            about.Invoke(new Action(about.Close));
            AppRun.Wait(() => about.Visible ? null : "");
        }
    }
}
