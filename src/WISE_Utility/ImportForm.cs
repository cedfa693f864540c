/*
 * Lets the user choose which setting groups to import and, for a PC import, a certificate zip.
 * changeImportForm clears the choices and shows or hides the certificate controls before each use.
 * On OK, okButton_Click copies every box into its item_ flag and sets isImportSettingOK, while
 * Cancel only clears that flag. The caller reads these public fields once the dialog closes.
 */
namespace WISE_Utility
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Asks which setting groups to import. After it closes, the caller reads isImportSettingOK and
    /// the item_ flags; cert_fullPath and cert_fileName name the certificate file.
    /// </summary>
    public class ImportForm : Form
    {
        public bool isImportSettingOK;
        public bool item_selectAll;
        public bool item_name;
        public bool item_network;
        public bool item_account;
        public bool item_server;
        public bool item_snmp;
        public bool item_vpn;
        public bool item_ddns;
        public bool item_iotstar;
        public bool item_certificates;
        public string cert_fullPath;
        public string cert_fileName;

        /// <summary>
        /// The language-table key of each group's check box, in the order of groupCheckBoxes.
        /// </summary>
        private static readonly string[] groupKeys = {
            "Label_SelectAll", "Label_ImportItem_NicknameSetting", "Label_ImportItem_NetworkSetting",
            "Label_ImportItem_AccountSetting", "Label_ImportItem_IotPlatformSetting", "Label_ImportItem_SNMPSetting",
            "Label_ImportItem_VPNSetting", "Label_ImportItem_DDNSSetting", "Label_ImportItem_IotstarSetting" };
        /// <summary>
        /// Holds one box per groupKeys entry, built in that order, so box i carries key i.
        /// okButton_Click reads the flags by fixed indices, so adding or reordering a key means
        /// changing both places.
        /// </summary>
        private CheckBox[] groupCheckBoxes;
        private CheckBox certificatesCheckBox;
        private TextBox certPathTextBox;
        private Button certSelectButton;
        private Button okButton;
        private Button cancelButton;

        public ImportForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// true imports from a PC file and offers a certificate-file chooser; false imports from a
        /// module, whose certificates the caller supplies.
        /// </summary>
        public void changeImportForm(bool fromPC)
        {
            // Resets every choice so a reused dialog shows nothing from its last use. The item_
            // flags are not reset here and keep the last accepted values until the next OK.
            this.isImportSettingOK = false;
            foreach (CheckBox box in this.groupCheckBoxes)
            {
                box.Checked = false;
            }
            this.certificatesCheckBox.Checked = false;
            this.certPathTextBox.Text = "";
            this.cert_fullPath = null;
            this.cert_fileName = null;
            // For a module import the certificate controls are hidden. The box was just unticked,
            // so item_certificates comes out false on OK.
            this.certificatesCheckBox.Visible = fromPC;
            this.certPathTextBox.Visible = fromPC;
            this.certSelectButton.Visible = fromPC;
        }

        public void LocaleRefresh()
        {
            this.Text = WISE_Utility.LanResource.Locale.GetString("Form_ImportSetting");
            for (int i = 0; i < this.groupCheckBoxes.Length; i++)
            {
                this.groupCheckBoxes[i].Text = WISE_Utility.LanResource.Locale.GetString(groupKeys[i]);
            }
            this.certificatesCheckBox.Text = WISE_Utility.LanResource.Locale.GetString("Label_ImportCertificatesFile");
            this.okButton.Text = WISE_Utility.LanResource.Locale.GetString("Label_OK");
            this.cancelButton.Text = WISE_Utility.LanResource.Locale.GetString("Label_Cancel");
        }

        private void certSelectButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "zip|*.zip";
            // Only an OK in the file dialog changes anything, so cancelling keeps an earlier
            // choice. Choosing a file also ticks the certificates box, but unticking it afterwards
            // leaves cert_fullPath and cert_fileName set.
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                this.certPathTextBox.Text = openFileDialog1.FileName;
                this.cert_fullPath = openFileDialog1.FileName;
                this.cert_fileName = openFileDialog1.SafeFileName;
                this.certificatesCheckBox.Checked = true;
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // At least one group box must be ticked; the certificates box alone does not count.
            // With none, the message is shown and the dialog stays open with isImportSettingOK
            // unchanged.
            bool chosen = false;
            foreach (CheckBox box in this.groupCheckBoxes)
            {
                chosen |= box.Checked;
            }
            if (!chosen)
            {
                MessageBox.Show(WISE_Utility.LanResource.Locale.GetString("MSG_ERROR_NoSettingListUpdated"), WISE_Utility.LanResource.Locale.GetString("MSG_Title"));
                return;
            }
            // No handler links box 0 to the others, so ticking select all leaves the other flags
            // false; whoever reads item_selectAll decides what it means.
            this.item_selectAll = this.groupCheckBoxes[0].Checked;
            this.item_name = this.groupCheckBoxes[1].Checked;
            this.item_network = this.groupCheckBoxes[2].Checked;
            this.item_account = this.groupCheckBoxes[3].Checked;
            this.item_server = this.groupCheckBoxes[4].Checked;
            this.item_snmp = this.groupCheckBoxes[5].Checked;
            this.item_vpn = this.groupCheckBoxes[6].Checked;
            this.item_ddns = this.groupCheckBoxes[7].Checked;
            this.item_iotstar = this.groupCheckBoxes[8].Checked;
            this.item_certificates = this.certificatesCheckBox.Checked;
            this.isImportSettingOK = true;
            base.Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.isImportSettingOK = false;
            base.Close();
        }

        /// <summary>
        /// Group boxes are stacked 26 pixels apart from y = 12, so the ninth ends at 12 + 26 × 8 +
        /// 22 = 242, just above the certificates box at 250.
        /// </summary>
        private void InitializeComponent()
        {
            base.SuspendLayout();
            this.groupCheckBoxes = new CheckBox[groupKeys.Length];
            for (int i = 0; i < groupKeys.Length; i++)
            {
                this.groupCheckBoxes[i] = new CheckBox();
                this.groupCheckBoxes[i].Location = new Point(12, 12 + 26 * i);
                this.groupCheckBoxes[i].Size = new Size(420, 22);
                base.Controls.Add(this.groupCheckBoxes[i]);
            }
            this.certificatesCheckBox = new CheckBox();
            this.certificatesCheckBox.Location = new Point(12, 250);
            this.certificatesCheckBox.Size = new Size(420, 22);
            this.certPathTextBox = new TextBox();
            this.certPathTextBox.Location = new Point(12, 276);
            this.certPathTextBox.Size = new Size(380, 22);
            this.certPathTextBox.ReadOnly = true;
            this.certSelectButton = new Button();
            this.certSelectButton.Location = new Point(398, 275);
            this.certSelectButton.Size = new Size(34, 23);
            this.certSelectButton.Text = "...";
            this.certSelectButton.Click += new EventHandler(this.certSelectButton_Click);
            this.okButton = new Button();
            this.okButton.Location = new Point(276, 312);
            this.okButton.Size = new Size(75, 23);
            this.okButton.Click += new EventHandler(this.okButton_Click);
            this.cancelButton = new Button();
            this.cancelButton.Location = new Point(357, 312);
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            base.ClientSize = new Size(444, 347);
            base.Controls.Add(this.certificatesCheckBox);
            base.Controls.Add(this.certPathTextBox);
            base.Controls.Add(this.certSelectButton);
            base.Controls.Add(this.okButton);
            base.Controls.Add(this.cancelButton);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.StartPosition = FormStartPosition.CenterParent;
            base.ResumeLayout(false);
        }
    }
}
