/*
 * xUnit tests that drive the main form's actions end to end against the modules held by Modules,
 * reached over HTTP at their IP addresses. Each test builds an AppRun with its targets, sets
 * controls and private fields by name, presses buttons through their click handlers and answers
 * dialogs. It then waits and checks the grid's cells, the files written to the test folder and the
 * modules' rules. Helpers bundle the recurring steps: choosing a rule action, ticking import
 * groups, choosing a copy's source and reading names back.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using WISE_Utility;
using Xunit;

public class ActionTests
{
    /// <summary>
    /// Arguments come in IP, password pairs, each added as a found target in order, so the tests
    /// expect row i to be the i-th pair. An odd count fails on the last pair's missing password.
    /// </summary>
    static AppRun WithTargets(params string[] ipsAndPasswords)
    {
        var app = new AppRun();
        for (int i = 0; i < ipsAndPasswords.Length; i += 2)
            app.AddFound(ipsAndPasswords[i], ipsAndPasswords[i + 1]);
        return app;
    }

    static void SetText(AppRun app, string textBox, string text)
    {
        app.UI(() => app.Control<TextBox>(textBox).Text = text);
    }

    /// <summary>Picks an item of the rule tab's list and presses its start button.</summary>
    static void StartRuleItem(AppRun app, int item)
    {
        // In these tests item 1 backs up settings, 2 imports from a PC file, 3 copies from a
        // source module and 4 backs up debug files.
        app.UI(() => app.Control<ComboBox>("cB_AdvRuleFunction").SelectedIndex = item);
        app.Click("Start_rUpdateFormPC_Click");
    }

    /// <summary>Ticks the given boxes of the import dialog (0 is select all, then name,
    /// network, account, server, snmp, vpn, ddns, iotstar) and presses OK.</summary>
    static ImportForm ChooseGroups(AppRun app, params int[] boxes)
    {
        ImportForm dialog = app.Dialog<ImportForm>();
        // The box array is private, so it is read by reflection; its indices follow ImportForm's
        // groupKeys order.
        var checks = (CheckBox[])typeof(ImportForm).GetField("groupCheckBoxes", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
        // BeginInvoke only queues the ticks and the OK handler on the dialog's thread and returns
        // at once, so a refusal message raised by OK can still be answered by the test afterwards.
        // The handler is invoked directly, with a null sender.
        dialog.BeginInvoke(new Action(() =>
        {
            foreach (int box in boxes)
                checks[box].Checked = true;
            typeof(ImportForm).GetMethod("okButton_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { null, EventArgs.Empty });
        }));
        return dialog;
    }

    static string SaveRulesOf(AppRun app, string ip)
    {
        // The IP is part of the file name, so rule files of different modules do not overwrite
        // each other.
        string file = Path.Combine(app.Folder, "rules_" + ip + ".dat");
        using (var client = new WebClient())
            client.DownloadFile("http://" + ip + "/xml/rules", file);
        return file;
    }

    static void ChooseRuleFile(AppRun app, string file, string password)
    {
        SetText(app, "tB_UploadRuleFilePath", file);
        SetText(app, "tB_UploadRuleSectionName", password);
        // Besides the text boxes, the form's fields bin_fullpath and Flash_RuleFile are set by
        // name, the latter to the bare file name.
        app.Set("bin_fullpath", file);
        app.Set("Flash_RuleFile", Path.GetFileName(file));
    }

    /// <summary>Chooses the rule copy's source with the select button's dialog.</summary>
    static void SelectSource(AppRun app, string ip)
    {
        app.Click("btn_SelectIP_Click");
        SelectIPForm select = app.Dialog<SelectIPForm>();
        // Invoke waits for the click, so the assert below sees tB_SourceIP already written.
        // SelectIPForm has one list box and one button, which Single relies on.
        select.Invoke(new Action(() =>
        {
            select.Controls.OfType<ListBox>().Single().SelectedItem = ip;
            select.Controls.OfType<Button>().Single().PerformClick();
        }));
        Assert.Equal(ip, app.UI(() => app.Control<TextBox>("tB_SourceIP").Text));
    }

    static void ReadNames(AppRun app)
    {
        // After updateStep2DataGridView, the grid's Account column is expected to hold each
        // module's name, which the copy and import tests check.
        app.Call("updateStep2DataGridView");
        app.Finish();
    }

    /// <summary>Chooses a firmware file with the given content and presses the update button.</summary>
    static void UpdateFirmware(AppRun app, string content)
    {
        // Content starting with "WISE-FW" and a version is what these tests treat as a valid
        // package; other text is refused by the update.
        string firmware = Path.Combine(app.Folder, "firmware.dat");
        File.WriteAllText(firmware, content);
        SetText(app, "fw_path", firmware);
        app.Set("fw_fullpath", firmware);
        app.Set("fw_name", "firmware.dat");
        app.Click("upgradeBtn_Click");
    }

    [Fact]
    public void Firmware_UpdatesEveryTarget_AndAWrongPasswordStopsOnlyItsRow()
    {
        using (new Modules())
        using (var app = WithTargets(Modules.Pump, Modules.PumpPassword, Modules.Tank, Modules.TankPassword, Modules.Spare, "wrong"))
        {
            // Pump and Tank take the new version, while Spare, given the wrong password, keeps
            // A1.00 B00. The Password column is expected to show each module's version, and
            // Message its progress.
            UpdateFirmware(app, "WISE-FW A2.00 B00\n");
            app.Finish();

            Assert.Equal("Firmware update completed [A1.02 B00 -> A2.00 B00]", app.Cell(0, "Detail"));
            Assert.Equal(new[] { "A2.00 B00", "A2.00 B00", "A1.00 B00" }, new[] { app.Cell(0, "Password"), app.Cell(1, "Password"), app.Cell(2, "Password") });
            Assert.Equal("100 %", app.Cell(0, "Message"));
            Assert.Equal("Wrong password", app.Cell(2, "Detail"));
        }
    }

    [Fact]
    public void Firmware_RefusesNoFile_AndAnInvalidFileLeavesTheVersion()
    {
        using (new Modules())
        using (var app = WithTargets(Modules.Pump, Modules.PumpPassword))
        {
            // Pressed before any file is chosen, the update answers with a message.
            app.Click("upgradeBtn_Click");
            Assert.Equal("Please select the firmware package file.", app.Answer());

            UpdateFirmware(app, "not a firmware file\n");
            app.Finish();
            // The invalid package leaves the version at A1.02 B00, and the detail ends with an
            // empty reason.
            Assert.Equal("Writing the firmware file failed: ", app.Cell(0, "Detail"));
            Assert.Equal("A1.02 B00", app.Cell(0, "Password"));
        }
    }

    [Fact]
    public void RuleBackup_SavesSettingsAndCertificatesPerTarget_AndReportsAModuleWithoutRules()
    {
        using (new Modules())
        using (var app = WithTargets(Modules.Tank, Modules.TankPassword, Modules.Pump, Modules.PumpPassword, Modules.Spare, Modules.SparePassword))
        {
            // With no save folder set, the backup answers with a message and writes no .dat file
            // into the test folder.
            StartRuleItem(app, 1);
            app.Answer();
            Assert.Empty(Directory.GetFiles(app.Folder, "*.dat"));

            string folder = Directory.CreateDirectory(Path.Combine(app.Folder, "backup")).FullName;
            SetText(app, "tB_SaveFlashPath", folder);
            StartRuleItem(app, 1);
            app.Finish();

            string[] files = Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(f => f).ToArray();
            Assert.Equal(3, files.Length);
            Assert.Matches(@"^Certificates_127\.0\.0\.2_\d{14}\.zip$", files[0]);
            Assert.Matches(@"^Settings_127\.0\.0\.2_\d{14}\.dat$", files[1]);
            Assert.Matches(@"^Settings_127\.0\.0\.3_\d{14}\.dat$", files[2]);
            var saved = new XmlDocument();
            saved.Load(Path.Combine(folder, files[2]));
            Assert.Equal("Pump", saved.SelectSingleNode("/WISE/name/@name").Value);
            Assert.Equal("Setting list backup completed", app.Cell(0, "Detail"));
            Assert.Equal("[Failed] Please check the file format of the setting list backup.", app.Cell(2, "Detail"));
        }
    }

    [Fact]
    public void RuleImportFromPC_PutsTheChosenGroupsOnEveryTarget()
    {
        using (new Modules())
        using (var app = WithTargets(Modules.Pump, Modules.PumpPassword, Modules.Spare, Modules.SparePassword))
        {
            ChooseRuleFile(app, SaveRulesOf(app, Modules.Tank), Modules.TankPassword);
            StartRuleItem(app, 2);
            // Boxes 1 and 5 are the name and SNMP groups, so server settings are left out, as the
            // missing /WISE/server node on Spare shows below.
            ChooseGroups(app, 1, 5);
            app.Finish();
            Assert.Equal("Setting list deployed", app.Cell(0, "Detail"));
            Assert.Equal("Setting list deployed", app.Cell(1, "Detail"));

            ReadNames(app);
            Assert.Equal("Tank", app.Cell(0, "Account"));
            Assert.Equal("Tank", app.Cell(1, "Account"));
            var rules = new XmlDocument();
            rules.LoadXml(new WebClient().DownloadString("http://" + Modules.Spare + "/xml/rules"));
            Assert.Equal("tank", rules.SelectSingleNode("/WISE/snmp/@community").Value);
            Assert.Null(rules.SelectSingleNode("/WISE/server"));
        }
    }

    [Fact]
    public void RuleImportFromPC_RefusesNoFileNoGroupAWrongFilePasswordAndAMissingCertificate_AndLeavesOutAnUnaskedOne()
    {
        using (new Modules())
        using (var app = WithTargets(Modules.Pump, Modules.PumpPassword))
        {
            StartRuleItem(app, 2);
            Assert.Equal("Please choose the setting list file path.", app.Answer());

            // The file is Tank's but the password given is wrong, so decrypting fails once a group
            // is chosen.
            ChooseRuleFile(app, SaveRulesOf(app, Modules.Tank), "not-the-password");
            StartRuleItem(app, 2);
            ImportForm dialog = ChooseGroups(app);
            // OK with no group ticked is refused and the dialog stays open, so the next
            // ChooseGroups works on the same dialog.
            Assert.Equal("No setting list data was selected.", app.Answer());
            Assert.True(dialog.Visible);
            ChooseGroups(app, 1);
            app.Finish();
            Assert.Equal("3. The file could not be decrypted (or the password is wrong)", app.Cell(0, "Detail"));

            SetText(app, "tB_UploadRuleSectionName", Modules.TankPassword);
            StartRuleItem(app, 2);
            // Box 4, the server group, needs a certificate file, and none was chosen.
            ChooseGroups(app, 4);
            app.Finish();
            Assert.Equal("1. Please select the certificate file to update", app.Cell(0, "Detail"));

            // A certificate file chosen with the name group only, which needs none.
            string certificates = SaveRulesOf(app, Modules.Pump);
            StartRuleItem(app, 2);
            // Invoke sets the certificate fields before ChooseGroups queues OK, so the import sees
            // the ticked box and the file.
            ImportForm import = app.Dialog<ImportForm>();
            import.Invoke(new Action(() =>
            {
                ((CheckBox)typeof(ImportForm).GetField("certificatesCheckBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(import)).Checked = true;
                import.cert_fullPath = certificates;
                import.cert_fileName = "certificates.zip";
            }));
            ChooseGroups(app, 1);
            app.Finish();
            Assert.Equal("Setting list deployed", app.Cell(0, "Detail"));
        }
    }

    [Fact]
    public void RuleCopy_CopiesTheSourcesRulesAndCertificatesToEveryOtherTarget()
    {
        using (new Modules())
        using (var app = WithTargets(Modules.Pump, Modules.PumpPassword, Modules.Tank, Modules.TankPassword, Modules.Spare, Modules.SparePassword))
        {
            // With no source chosen, starting the copy only answers with a message.
            StartRuleItem(app, 3);
            app.Answer();

            // A source without rules gives nothing to copy.
            SelectSource(app, Modules.Spare);
            StartRuleItem(app, 3);
            ChooseGroups(app, 0);
            // Row 0's empty Message shows that nothing was deployed after the source's backup
            // failed.
            app.WaitIdle();
            Assert.Equal("[Failed] Please check the file format of the setting list backup.", app.Cell(2, "Detail"));
            Assert.Equal("", app.Cell(0, "Message"));

            SelectSource(app, Modules.Tank);
            StartRuleItem(app, 3);
            ChooseGroups(app, 0);
            app.Finish();
            // Tank, the source in row 1, is backed up, and the other two rows receive its
            // settings. Spare also gets a certificate file it can serve as check.zip.
            Assert.Equal("Setting list backup completed", app.Cell(1, "Detail"));
            Assert.Equal("Setting list deployed", app.Cell(0, "Detail"));
            Assert.Equal("Setting list deployed", app.Cell(2, "Detail"));

            ReadNames(app);
            Assert.Equal(new[] { "Tank", "Tank", "Tank" }, new[] { app.Cell(0, "Account"), app.Cell(1, "Account"), app.Cell(2, "Account") });
            using (var client = new WebClient())
                Assert.NotEmpty(client.DownloadData("http://" + Modules.Spare + "/file/certificates?fileName=check.zip"));

            // The source's row removed: the source is asked for again, as when none is chosen.
            app.Call("step2DataGridView_CellContentClick", app.Form.step2DataGridView, new DataGridViewCellEventArgs(0, 1));
            StartRuleItem(app, 3);
            Assert.Equal("", app.Answer());
            app.WaitIdle(5);
        }
    }

    [Fact]
    public void DebugBackup_SavesADebugFilePerTarget_AndReportsAModuleWithoutOne()
    {
        using (new Modules())
        using (var app = WithTargets(Modules.Tank, Modules.TankPassword, Modules.Spare, Modules.SparePassword))
        {
            string folder = Directory.CreateDirectory(Path.Combine(app.Folder, "debug")).FullName;
            SetText(app, "tB_SaveDebugPath", folder);
            StartRuleItem(app, 4);
            app.Finish();
            Assert.Matches(@"^Debug_127\.0\.0\.2_\d{14}\.dat$", Path.GetFileName(Directory.GetFiles(folder).Single()));
            Assert.Equal("Debug file backup completed", app.Cell(0, "Detail"));
            Assert.Equal("[Failed] Please check the file format of the debug file backup.", app.Cell(1, "Detail"));
        }
    }

    [Fact]
    public void WebUI_UpdateUploadsThePackedFileAndRemovesIt_AndResetRuns()
    {
        using (new Modules())
        using (var app = WithTargets(Modules.Pump, Modules.PumpPassword, Modules.Tank, Modules.TankPassword))
        {
            app.Click("BtnUpgrade_Web1_Click");
            Assert.Equal("Please select the logo file.", app.Answer());

            string page = Path.Combine(app.Folder, "page.zip");
            File.WriteAllText(page, "web page");
            SetText(app, "tB_Web1Path", page);
            // The web password and the fields UI_fullpath and UI_zip_name are set as the update's
            // inputs.
            SetText(app, "tb_Web_Password", "web-pw");
            app.Set("UI_fullpath", page);
            app.Set("UI_zip_name", "page.zip");
            app.Click("BtnUpgrade_Web1_Click");
            app.Finish();
            Assert.Equal("The Web UI was updated; reset the Web UI to change the interface.", app.Cell(0, "Detail"));
            Assert.Equal("The Web UI was updated; reset the Web UI to change the interface.", app.Cell(1, "Detail"));
            // No webpage_ file may remain in the test folder after the update.
            Assert.Empty(Directory.GetFiles(app.Folder, "webpage_*"));

            app.Click("BtnReset_Web2_Click");
            app.Finish();
            Assert.Equal("Web UI reset completed", app.Cell(0, "Detail"));
            Assert.Equal("Web UI reset completed", app.Cell(1, "Detail"));
        }
    }

    [Fact]
    public void Release_StopsRunningWorkAndUnlocksTheWindow()
    {
        using (new Modules())
        using (var app = WithTargets(Modules.Pump, Modules.PumpPassword))
        {
            UpdateFirmware(app, "WISE-FW A2.00 B00\n");
            // The lambda returns "" once the release menu item is visible and null before.
            // Meanwhile the scan button is expected to be disabled.
            AppRun.Wait(() => app.UI(() => app.Get<ToolStripMenuItem>("menu_releaseToMemoryToolStripMenuItem").Visible) ? "" : null);
            Assert.False(app.UI(() => app.Control<Button>("BtnScanDevice").Enabled));

            app.Click("release_mem_Click");
            // Once the stop question is answered, the scan button is enabled again and
            // ACTION_thread is null.
            Assert.Equal("A process is still running. Do you want to stop it?", app.Answer());
            app.WaitIdle(5);
            Assert.True(app.UI(() => app.Control<Button>("BtnScanDevice").Enabled));
            Assert.Null(app.Get<Thread[]>("ACTION_thread"));
        }
    }

    [Fact]
    public void Closing_WhileWorkRuns_AsksFirst_WritesTheSetting_AndOKEndsTheProgram()
    {
        using (new Modules())
        using (var app = WithTargets(Modules.Pump, Modules.PumpPassword))
        {
            UpdateFirmware(app, "WISE-FW A2.00 B00\n");
            // Close is queued with BeginInvoke so the test can answer the question it raises.
            // Cancel keeps the window open, and Setting.xml already exists by then.
            app.Form.BeginInvoke(new Action(app.Form.Close));
            Assert.Equal("A process is still running. Do you want to stop it?", app.Answer(DialogResult.Cancel));
            Assert.True(app.UI(() => app.Form.Visible));
            Assert.True(File.Exists(Path.Combine(app.Folder, "Setting.xml")));
            app.Finish();
            Assert.Equal("A2.00 B00", app.Cell(0, "Password"));

            // OK while the worker waits between polls: aborted, it still writes its row as the
            // window closes.
            UpdateFirmware(app, "WISE-FW A3.00 B00\n");
            // The close comes while row 0 shows the waiting text, and this time the question is
            // answered without Cancel.
            AppRun.Wait(() => app.Cell(0, "Detail") == "Updating, please wait..." ? "" : null);
            app.Form.BeginInvoke(new Action(app.Form.Close));
            Assert.Equal("A process is still running. Do you want to stop it?", app.Answer());
            app.Ended();
        }
    }
}
