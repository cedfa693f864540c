/*
 * Tests of the two grids. Scanning fills the found grid (step1) from the modules process. Adding a
 * found module, or typing an address into the target grid (step2), asks for a password and then
 * fills the row with values read from the module. Bad input is refused with message boxes, and the
 * Remove button drops a target. The list saves to and loads from XML, and a double-click opens a
 * target's page. Most tests start Modules before AppRun, so the program's start scan has filled
 * the found grid before the constructor returns. AppRun is disposed first, ending the program
 * before the modules stop.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using WISE_Utility;
using Xunit;

public class TargetListTests
{
    [Fact]
    public void Scan_ListsTheModulesWithThePrefix_AndNoneFoundShowsTheErrorLabel()
    {
        using (var app = new AppRun())
        {
            // No modules run yet, so the start scan finds nothing and the error label shows.
            Assert.True(app.UI(() => app.Control<Label>("step1ErrorLabel").Visible));
            Assert.Equal("No device has been found yet.", app.UI(() => app.Control<Label>("step1ErrorLabel").Text));
            // Modules start only after the program is up, so these rows come from the click below
            // and not from the start scan.
            using (new Modules())
            {
                app.Call("BtnScanDevice_Click", null, EventArgs.Empty);
                // Call waits only for the click handler itself; WaitIdle then waits for the scan
                // threads to end and the scan button to unlock.
                app.WaitIdle();
                var rows = app.UI(() => app.Form.step1DataGridView.Rows.Cast<DataGridViewRow>()
                    .Select(r => r.Cells["cl1_step1_ip"].Value + " " + r.Cells["cl2_step1_alias"].Value + " " + r.Cells["cl3_step1_mac"].Value).ToArray());
                // One row per module, in this order, with the address, alias and MAC cells joined
                // by spaces.
                Assert.Equal(new[] {
                    "127.0.0.2 WISE-2810-Tank 00:d0:c9:aa:00:02",
                    "127.0.0.3 WISE-2834-Pump 00:d0:c9:aa:00:03",
                    "127.0.0.4 WISE-2820-Spare 00:d0:c9:aa:00:04" }, rows);
                Assert.False(app.UI(() => app.Control<Label>("step1ErrorLabel").Visible));
            }

            // Twenty modules take longer to fetch than the search lasts.
            string config = Path.Combine(app.Folder, "many.json");
            File.WriteAllText(config, "{\"modules\": [" + string.Join(",", Enumerable.Range(10, 20).Select(i =>
                "{\"ip\": \"127.0.0." + i + "\", \"name\": \"WISE-2810\", \"alias\": \"WISE-2810-" + i + "\", \"mac\": \"00:D0:C9:AA:01:" + i +
                "\", \"mask\": \"255.0.0.0\", \"gateway\": \"127.0.0.1\", \"dhcp\": 0, \"password\": \"pw\", \"series\": \"WISE\", \"version\": \"A1.00 B00\"}")) + "]}");
            using (new Modules(config))
            {
                app.Call("BtnScanDevice_Click", null, EventArgs.Empty);
                // Every one of the twenty must be listed, so modules fetched after the search time
                // still get their rows.
                app.WaitIdle(30);
                Assert.Equal(20, app.UI(() => app.Form.step1DataGridView.Rows.Count));
            }
        }
    }

    [Fact]
    public void AddFoundModule_AsksThePassword_ThenShowsNameAndVersion_AndRefusesItTwice()
    {
        using (new Modules())
        using (var app = new AppRun())
        {
            int row = app.FoundRow(Modules.Pump);
            // Call runs inside a BeginInvoke on the UI thread, where its Invoke runs inline; the
            // test thread stays free to answer the modal password dialog. Column 0 is the Add
            // button.
            app.Form.BeginInvoke(new Action(() => app.Call("step1DataGridView_CellContentClick", app.Form.step1DataGridView, new DataGridViewCellEventArgs(0, row))));
            // An empty password keeps the dialog open behind a message box, which is why
            // EnterPassword does not wait for it to close.
            app.EnterPassword("");
            Assert.Equal("", app.Answer());
            Assert.True(app.Dialog<InputPasswordForm>().Visible);
            app.EnterPassword(Modules.PumpPassword);
            // Waits until the reading threads have ended and the window is unlocked.
            app.WaitIdle();

            // The first target row takes the module, and Passin holds the password as typed.
            Assert.Equal(Modules.Pump, app.Cell(0, "Address"));
            Assert.Equal(Modules.PumpPassword, app.Cell(0, "Passin"));
            Assert.Equal("Pump", app.Cell(0, "Account"));
            Assert.Equal("A1.02 B00", app.Cell(0, "Password"));
            Assert.True(app.UI(() => app.Control<Button>("BtnScanDevice").Enabled));

            app.Form.BeginInvoke(new Action(() => app.Call("step1DataGridView_CellContentClick", app.Form.step1DataGridView, new DataGridViewCellEventArgs(0, row))));
            app.EnterPassword(Modules.PumpPassword);
            // Adding the same found module again gives this numbered message.
            Assert.Equal("#27870", app.Answer());
            app.WaitIdle();
            // Two rows are one target plus the grid's empty new row: the duplicate was not added.
            Assert.Equal(2, app.UI(() => app.Form.step2DataGridView.Rows.Count));
        }
    }

    /// <summary>Types an address into a target row's address cell and confirms it with Enter,
    /// as a user does; EndInvoke on the result gives what the key raised.</summary>
    static IAsyncResult Type(AppRun app, int row, string ip)
    {
        // BeginInvoke keeps the test thread free to answer the password dialog or message box that
        // the Enter key raises.
        return app.Form.BeginInvoke(new Action(() =>
        {
            DataGridView grid = app.Form.step2DataGridView;
            grid.CurrentCell = grid.Rows[row].Cells["Address"];
            // The editing control only exists once editing has begun.
            grid.BeginEdit(true);
            grid.EditingControl.Text = ip;
            // Marks the cell dirty so the commit on Enter treats the typed text as a change.
            grid.NotifyCurrentCellDirty(true);
            // ProcessDialogKey is protected, so it is called by reflection to have the grid handle
            // Enter as if pressed.
            typeof(DataGridView).GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { Keys.Enter });
        }));
    }

    [Fact]
    public void TypedAddress_RefusesEmptyIllegalAndDuplicate_AndAGoodOneReadsThatRow()
    {
        using (new Modules())
        using (var app = new AppRun())
        {
            app.AddFound(Modules.Pump, Modules.PumpPassword);
            // With one target, row 1 is the grid's new row, and typing there adds a second target.
            Type(app, 1, Modules.Tank);
            app.EnterPassword(Modules.TankPassword);
            app.WaitIdle();
            // Index counts from one, so row 1 shows "2".
            Assert.Equal(new[] { "2", Modules.Tank, Modules.TankPassword, "Tank", "A1.00 B01" }, new[] { app.Cell(1, "Index"), app.Cell(1, "Address"), app.Cell(1, "Passin"), app.Cell(1, "Account"), app.Cell(1, "Password") });
            Assert.Equal("Pump", app.Cell(0, "Account"));
            // Two targets plus the new row.
            Assert.Equal(3, app.UI(() => app.Form.step2DataGridView.Rows.Count));

            // 300 is above 255, so the address is refused, and the cell is coloured LightPink as
            // checked next.
            Type(app, 1, "127.0.0.300");
            Assert.Equal("#27064", app.Answer());
            Assert.Equal(Color.LightPink, app.UI(() => app.Form.step2DataGridView.Rows[1].Cells["Address"].Style.BackColor));
            Type(app, 1, "");
            Assert.Equal("#26678", app.Answer());
            // Pump is already row 0; the duplicate gives its own message, and no password dialog
            // opens.
            Type(app, 1, Modules.Pump);
            Assert.Equal("#27252", app.Answer());
            Assert.Null(Application.OpenForms.OfType<InputPasswordForm>().FirstOrDefault(f => f.Visible));

            // The last target's address corrected with Enter: the check locks the grid once
            // Mono has moved the current cell down to the new row.
            IAsyncResult typing = Type(app, 1, Modules.Spare);
            app.EnterPassword(Modules.SparePassword);
            app.WaitIdle();
            // Called after WaitIdle, so it returns only once the reading for the corrected row has
            // ended.
            app.Form.EndInvoke(typing);
            // Row 1 now holds the spare module, so the correction replaced the tank target rather
            // than adding a row, as the count of three confirms.
            Assert.Equal(new[] { Modules.Spare, Modules.SparePassword, "A1.00 B00" }, new[] { app.Cell(1, "Address"), app.Cell(1, "Passin"), app.Cell(1, "Password") });
            Assert.Equal(3, app.UI(() => app.Form.step2DataGridView.Rows.Count));
        }
    }

    [Fact]
    public void RemoveButton_RemovesTheRow_AndUnmarksTheFoundModule()
    {
        using (new Modules())
        using (var app = new AppRun())
        {
            app.AddFound(Modules.Pump, Modules.PumpPassword);
            app.AddFound(Modules.Tank, Modules.TankPassword);
            int found = app.FoundRow(Modules.Pump);
            // A found module that is already a target is marked LightPink in the found grid.
            Assert.Equal(Color.LightPink, app.UI(() => app.Form.step1DataGridView.Rows[found].DefaultCellStyle.BackColor));
            // Column 0 of the target grid is its Remove button. No dialog opens, so a waiting Call
            // is enough.
            app.Call("step2DataGridView_CellContentClick", app.Form.step2DataGridView, new DataGridViewCellEventArgs(0, 0));
            Assert.Equal(Modules.Tank, app.Cell(0, "Address"));
            // Targets are renumbered: Tank moves from Index 2 to 1.
            Assert.Equal("1", app.Cell(0, "Index"));
            Assert.Equal(Color.White, app.UI(() => app.Form.step1DataGridView.Rows[found].DefaultCellStyle.BackColor));
        }
    }

    [Fact]
    public void SavedList_KeepsAddressesAndEncryptedPasswords_AndLoadingReadsEveryRow()
    {
        using (new Modules())
        using (var app = new AppRun())
        {
            // Click, since exporting an empty list shows a message box that Answer closes.
            app.Click("S2btnExport_Click");
            Assert.Equal("No device has been added yet.", app.Answer());

            app.AddFound(Modules.Pump, Modules.PumpPassword);
            app.AddFound(Modules.Tank, Modules.TankPassword);
            string list = Path.Combine(app.Folder, "list.xml");
            Assert.True((bool)app.Call("saveSetting_AllListViewData", list));
            var saved = new XmlDocument();
            saved.Load(list);
            XmlElement first = (XmlElement)saved.SelectSingleNode("/Bannedip_Setting/Bannedip_Row");
            Assert.Equal(Modules.Pump, first.GetAttribute("Address"));
            // The stored password differs from the typed one but decrypts back to it.
            Assert.NotEqual(Modules.PumpPassword, first.GetAttribute("Password"));
            Assert.Equal(Modules.PumpPassword, Security.DecryptPwd(first.GetAttribute("Password")));

            app.UI(() => app.Form.step2DataGridView.Rows.Clear());
            // Loading alone only reports success; updateStep2DataGridView then reads every row
            // from the modules and ends with the Done message that Finish answers.
            Assert.True((bool)app.Call("loadSetting_AllListViewData", list));
            app.Call("updateStep2DataGridView");
            app.Finish();
            Assert.Equal(new[] { Modules.Pump, Modules.PumpPassword, "Pump", "A1.02 B00" }, new[] { app.Cell(0, "Address"), app.Cell(0, "Passin"), app.Cell(0, "Account"), app.Cell(0, "Password") });
            Assert.Equal(new[] { Modules.Tank, Modules.TankPassword, "Tank", "A1.00 B01" }, new[] { app.Cell(1, "Address"), app.Cell(1, "Passin"), app.Cell(1, "Account"), app.Cell(1, "Password") });

            File.WriteAllText(list, "<Other />");
            // A file whose root is not the saved list's root loads as false.
            Assert.False((bool)app.Call("loadSetting_AllListViewData", list));

            // A loaded illegal address is refused, then the found modules are marked again as
            // the import does, with the grid's new row there.
            File.WriteAllText(list, "<Bannedip_Setting><Bannedip_Row Address=\"127.0.0.300\" Password=\"\" /></Bannedip_Setting>");
            Assert.True((bool)app.Call("loadSetting_AllListViewData", list));
            // Both calls share one queued UI step so the test can answer the message box they
            // raise; EndInvoke then returns once they have finished.
            IAsyncResult import = app.Form.BeginInvoke(new Action(() => { app.Call("updateStep2DataGridView"); app.Call("change_bg_color"); }));
            Assert.Equal("#28664", app.Answer());
            app.Form.EndInvoke(import);
        }
    }

    [Fact]
    public void DoubleClickOnATarget_OpensItsPage_AndChecksItsAddressFirst()
    {
        using (new Modules())
        using (var app = new AppRun())
        {
            app.AddFound(Modules.Pump, Modules.PumpPassword);
            // Mono starts "http://IP" as a program path from the working folder and never asks a
            // browser (see README); a script there stands in for the browser.
            string browser = Path.Combine(app.Folder, "http:", Modules.Pump);
            Directory.CreateDirectory(Path.GetDirectoryName(browser));
            // When run, the script leaves a file named opened in the working folder, which the
            // wait below looks for.
            File.WriteAllText(browser, "#!/bin/sh\ntouch opened\n");
            // The script needs the execute bit before it can be started.
            System.Diagnostics.Process.Start("chmod", "+x " + browser).WaitForExit();
            app.Form.BeginInvoke(new Action(() =>
            {
                app.Form.step2DataGridView.CurrentCell = app.Form.step2DataGridView.Rows[0].Cells["Address"];
                app.Call("step2DataGridView_DoubleClick", app.Form.step2DataGridView, EventArgs.Empty);
            }));
            // Gives the page ten seconds to be opened.
            AppRun.Wait(() => File.Exists(Path.Combine(app.Folder, "opened")) ? "" : null, 10);

            app.Form.BeginInvoke(new Action(() =>
            {
                app.Form.step2DataGridView.CurrentCell = app.Form.step2DataGridView.Rows[0].Cells["Address"];
                // Setting the value directly, with no editing, still brings the address check and
                // its message box.
                app.Form.step2DataGridView.Rows[0].Cells["Address"].Value = "127.0.0.300";
            }));
            Assert.Equal("#27064", app.Answer());
            app.Form.BeginInvoke(new Action(() => app.Call("step2DataGridView_DoubleClick", app.Form.step2DataGridView, EventArgs.Empty)));
            // With the illegal address still in the cell, the double-click shows this message.
            Assert.Equal("#26254", app.Answer());
        }
    }
}
