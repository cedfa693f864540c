/*
 * Password dialog that callers show and then read from. Closing with OK stores the typed text in
 * password and sets isInputPasswordOK; Cancel or Escape leaves the flag false, and OK with an
 * empty box keeps the dialog open. Load clears earlier input, and KeyPreview lets Enter and Escape
 * act as the two buttons while focus is in the text box.
 */
namespace WISE_Utility
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class InputPasswordForm : Form
    {
        /// <summary>
        /// True only after OK with non-empty text; Load and Cancel reset it to false.
        /// </summary>
        public bool isInputPasswordOK;
        /// <summary>
        /// Holds the accepted text and stays empty until OK succeeds.
        /// </summary>
        public string password;
        private IContainer components;
        private TextBox passwordTextBox;
        private Button okButton;
        private Button cancelButton;

        /// <summary>
        /// Wires the Load handler here; the button and key handlers are attached in
        /// InitializeComponent.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public InputPasswordForm()
        {
            App.Core.EnvironmentSetup.Initialize();
            this.InitializeComponent();
            this.Load += new EventHandler(this.InputPasswordForm_Load);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InputPasswordForm_Load(object sender, EventArgs e)
        {
            this.ResetInput();
        }

        /// <summary>
        /// Clears both result fields and the text box, and focuses the text box so typing starts
        /// there.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ResetInput()
        {
            this.isInputPasswordOK = false;
            this.password = "";
            this.passwordTextBox.Text = "";
            base.ActiveControl = this.passwordTextBox;
        }

        /// <summary>
        /// Replaces the title and button captions set in InitializeComponent with localized
        /// strings.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void LocaleRefresh()
        {
            this.Text = WISE_Utility.LanResource.Locale.GetString(App.Resources.StringDecoder.DecryptString(23026));
            this.okButton.Text = WISE_Utility.LanResource.Locale.GetString(App.Resources.StringDecoder.DecryptString(23066));
            this.cancelButton.Text = WISE_Utility.LanResource.Locale.GetString(App.Resources.StringDecoder.DecryptString(23086));
        }

        /// <summary>
        /// An empty box shows a localized message box and leaves the dialog open. Otherwise the
        /// text is stored and the flag set before Close, so the caller can read both once the
        /// dialog returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void okButton_Click(object sender, EventArgs e)
        {
            if (this.passwordTextBox.Text == "")
            {
                MessageBox.Show(WISE_Utility.LanResource.Locale.GetString(App.Resources.StringDecoder.DecryptString(23114)), WISE_Utility.LanResource.Locale.GetString(App.Resources.StringDecoder.DecryptString(23164)));
            }
            else
            {
                this.password = this.passwordTextBox.Text;
                this.isInputPasswordOK = true;
                base.Close();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.isInputPasswordOK = false;
            base.Close();
        }

        /// <summary>
        /// With KeyPreview true, this handler sees Enter and Escape before the focused control and
        /// routes them through the click handlers, including the empty-text check.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InputPasswordForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.okButton_Click(sender, e);
            }
            if (e.KeyCode == Keys.Escape)
            {
                this.cancelButton_Click(sender, e);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a masked text box (PasswordChar '*') above OK and Cancel buttons with tab order 1
        /// to 3, a fixed dialog border without minimize or maximize, and a position centred on the
        /// parent; LocaleRefresh replaces the captions set here when called.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.passwordTextBox = new TextBox();
            this.okButton = new Button();
            this.cancelButton = new Button();
            base.SuspendLayout();
            this.passwordTextBox.Font = new System.Drawing.Font(App.Resources.StringDecoder.DecryptString(23186), 9f);
            this.passwordTextBox.Location = new Point(12, 12);
            this.passwordTextBox.Name = App.Resources.StringDecoder.DecryptString(23198);
            this.passwordTextBox.PasswordChar = '*';
            this.passwordTextBox.Size = new Size(280, 22);
            this.passwordTextBox.TabIndex = 1;
            this.okButton.Font = new System.Drawing.Font(App.Resources.StringDecoder.DecryptString(23232), 9.75f);
            this.okButton.Location = new Point(136, 43);
            this.okButton.Name = App.Resources.StringDecoder.DecryptString(23244);
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 2;
            this.okButton.Text = App.Resources.StringDecoder.DecryptString(23258);
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(this.okButton_Click);
            this.cancelButton.Font = new System.Drawing.Font(App.Resources.StringDecoder.DecryptString(23266), 9.75f);
            this.cancelButton.Location = new Point(217, 43);
            this.cancelButton.Name = App.Resources.StringDecoder.DecryptString(23278);
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = App.Resources.StringDecoder.DecryptString(23300);
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(304, 77);
            base.Controls.Add(this.cancelButton);
            base.Controls.Add(this.okButton);
            base.Controls.Add(this.passwordTextBox);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.KeyPreview = true;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = App.Resources.StringDecoder.DecryptString(23316);
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = App.Resources.StringDecoder.DecryptString(23354);
            base.KeyDown += new KeyEventHandler(this.InputPasswordForm_KeyDown);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
