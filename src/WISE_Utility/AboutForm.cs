/*
 * A fixed-size dialog that shows a title and the product version; OK or Enter closes it. The
 * version text is set once at construction, but the caption, title and button stay empty until
 * LocaleRefresh fills them from the language tables.
 */
namespace WISE_Utility
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Shows the program's title and version.
    /// </summary>
    public class AboutForm : Form
    {
        private Label titleLabel;
        private Label versionLabel;
        private Button okButton;

        public AboutForm()
        {
            this.InitializeComponent();
        }

        public void LocaleRefresh()
        {
            this.Text = WISE_Utility.LanResource.Locale.GetString("Label_About");
            this.titleLabel.Text = WISE_Utility.LanResource.Locale.GetString("MSG_Title");
            this.okButton.Text = WISE_Utility.LanResource.Locale.GetString("Label_OK");
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void InitializeComponent()
        {
            this.titleLabel = new Label();
            this.versionLabel = new Label();
            this.okButton = new Button();
            base.SuspendLayout();
            this.titleLabel.Location = new Point(12, 12);
            this.titleLabel.Size = new Size(260, 20);
            this.versionLabel.Location = new Point(12, 36);
            this.versionLabel.Size = new Size(260, 20);
            this.versionLabel.Text = "Version " + Application.ProductVersion;
            this.okButton.Location = new Point(197, 64);
            this.okButton.Size = new Size(75, 23);
            this.okButton.Click += new EventHandler(this.okButton_Click);
            base.ClientSize = new Size(284, 99);
            base.Controls.Add(this.titleLabel);
            base.Controls.Add(this.versionLabel);
            base.Controls.Add(this.okButton);
            base.AcceptButton = this.okButton;
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.StartPosition = FormStartPosition.CenterParent;
            base.ResumeLayout(false);
        }
    }
}
