/*
 * A list dialog. set_list_data fills the list and keeps a target text box, and OK copies the
 * selected IP into that box and closes.
 */
namespace WISE_Utility
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Lists the target IPs; OK writes the chosen one into the text box handed to set_list_data.
    /// </summary>
    public class SelectIPForm : Form
    {
        private ListBox ipListBox;
        private Button okButton;
        private TextBox target;

        public SelectIPForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// A null list shows no IP.
        /// </summary>
        public void set_list_data(string[] list, TextBox target)
        {
            // Holds the box by reference and writes it only on OK with a selection, so
            // set_list_data must run before the first OK. Each call replaces the previous list.
            this.target = target;
            this.ipListBox.Items.Clear();
            if (list != null)
            {
                this.ipListBox.Items.AddRange(list);
            }
        }

        public void LocaleRefresh()
        {
            this.Text = WISE_Utility.LanResource.Locale.GetString("Label_SourceIP");
            this.okButton.Text = WISE_Utility.LanResource.Locale.GetString("Label_OK");
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // With nothing selected, OK just closes and leaves the target's text as it was.
            if (this.ipListBox.SelectedItem != null)
            {
                this.target.Text = this.ipListBox.SelectedItem.ToString();
            }
            base.Close();
        }

        private void InitializeComponent()
        {
            this.ipListBox = new ListBox();
            this.okButton = new Button();
            base.SuspendLayout();
            this.ipListBox.Location = new Point(12, 12);
            this.ipListBox.Size = new Size(200, 160);
            this.okButton.Location = new Point(137, 180);
            this.okButton.Size = new Size(75, 23);
            this.okButton.Click += new EventHandler(this.okButton_Click);
            base.ClientSize = new Size(224, 215);
            base.Controls.Add(this.ipListBox);
            base.Controls.Add(this.okButton);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.StartPosition = FormStartPosition.CenterParent;
            base.ResumeLayout(false);
        }
    }
}
