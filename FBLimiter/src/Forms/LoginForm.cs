/*
 * A password dialog built on AxiomForm that leaves the actual check to whoever subscribes to
 * LoginRequired. Pressing OK, or Enter because okButton is the AcceptButton, first rejects an
 * empty entry with a message box and then asks the subscriber. The form closes with OK only when
 * both checks pass. The forgotten-password link is only forwarded as ForgetPasswordClick, so the
 * owner decides what recovery does.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DorneBex;
using MemoryPatching;

namespace FBLimiter.Forms
{
    public class LoginForm : AxiomForm
	{
        private IContainer components;
        private Label userLabel;
        private Label passwordLabel;
        private LinkLabel forgetPasswordLinkLabel;
        private AxiomTextBox passwordTextBox;
        private AxiomButton okButton;
        private AxiomButton cancelButton;
        private Label userValueLabel;

		public LoginForm()
		{
            InitializeComponent();
		}

        /// <summary>
        /// Raised from the link label's Click; with no subscriber, clicking the link does nothing.
        /// </summary>
        public event EventHandler ForgetPasswordClick;

        /// <summary>
        /// A subscriber returns true to accept the password and let the dialog close with OK, or
        /// false to keep it open.
        /// </summary>
        public event LoginRequiredHandler LoginRequired;

		public string Password
		{
            // Returns the raw text, including any leading or trailing spaces.
            get { return this.passwordTextBox.Text; }
		}

        private bool OnLoginRequired()
        {
            // With no subscriber the check counts as passed. The handler gets the trimmed text,
            // unlike Password.
            return (this.LoginRequired == null || 
                    this.LoginRequired(this, this.passwordTextBox.Text.Trim()));
        }
   
        private void OnForgetPasswordClick()
        {
            if (this.ForgetPasswordClick != null)
            {
                this.ForgetPasswordClick(this, EventArgs.Empty);
            }
        }

        private bool ValidatePassword()
        {
            // A whitespace-only entry counts as empty.
            if (this.passwordTextBox.Text.Trim().Length == 0)
            {
                AxiomMessageBox.ShowMessage(this,
                                            Messages.AboutTexts.EnterPasswordText(),
                                            Messages.AboutTexts.ProductTitle(),
                                            MessageBoxButtons.OK,
                                            AxiomMessageBoxIcon.Info);
                return false;
            }
            return true;
        }

		private void okButton_Click(object sender, EventArgs e)
		{
			// The short-circuit means LoginRequired never runs for an empty or whitespace-only
			// entry. The dialog stays open when either check fails.
			if (this.ValidatePassword() && this.OnLoginRequired()) {
				base.DialogResult = DialogResult.OK;
                base.Close();
			}
		}
		
		private void cancelButton_Click(object sender, EventArgs e)
		{
			// Escape also routes here, because cancelButton is the form's CancelButton.
			base.DialogResult = DialogResult.Cancel;
			base.Close();
		}
		
		private void forgetPasswordLinkLabel_Click(object sender, EventArgs e)
		{
            this.OnForgetPasswordClick();
		}

        /// <summary>
        /// Only the container is disposed here; the child controls are released by base.Dispose
        /// through the Controls collection.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each control is set to child index 0 in turn, so the last one set, userValueLabel, ends
        /// up frontmost. cancelButton also carries DialogResult.Cancel, so a click closes the
        /// dialog with Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LoginForm));
            this.userLabel = new Label();
            this.passwordLabel = new Label();
            this.forgetPasswordLinkLabel = new LinkLabel();
            this.passwordTextBox = new AxiomTextBox();
            this.okButton = new AxiomButton();
            this.cancelButton = new AxiomButton();
            this.userValueLabel = new Label();
            base.SuspendLayout();
            // 
            // userLabel
            // 
            this.userLabel.AutoSize = true;
            this.userLabel.BackColor = Color.Transparent;
            this.userLabel.ForeColor = Color.White;
            this.userLabel.Location = new Point(22, 45);
            this.userLabel.Margin = new Padding(2, 0, 2, 0);
            this.userLabel.Name = MemoryPatcher.DecryptString(10976);
            this.userLabel.Size = new Size(39, 13);
            this.userLabel.TabIndex = 2;
            this.userLabel.Text = MemoryPatcher.DecryptString(10996);
            // 
            // passwordLabel
            // 
            this.passwordLabel.AutoSize = true;
            this.passwordLabel.BackColor = Color.Transparent;
            this.passwordLabel.ForeColor = Color.White;
            this.passwordLabel.Location = new Point(22, 71);
            this.passwordLabel.Margin = new Padding(2, 0, 2, 0);
            this.passwordLabel.Name = MemoryPatcher.DecryptString(11012);
            this.passwordLabel.Size = new Size(59, 13);
            this.passwordLabel.TabIndex = 3;
            this.passwordLabel.Text = MemoryPatcher.DecryptString(11028);
            // 
            // forgetPasswordLinkLabel
            // 
            this.forgetPasswordLinkLabel.AutoSize = true;
            this.forgetPasswordLinkLabel.BackColor = Color.Transparent;
            this.forgetPasswordLinkLabel.LinkColor = Color.White;
            this.forgetPasswordLinkLabel.Location = new Point(80, 97);
            this.forgetPasswordLinkLabel.Margin = new Padding(2, 0, 2, 0);
            this.forgetPasswordLinkLabel.Name = MemoryPatcher.DecryptString(11050);
            this.forgetPasswordLinkLabel.Size = new Size(99, 13);
            this.forgetPasswordLinkLabel.TabIndex = 3;
            this.forgetPasswordLinkLabel.TabStop = true;
            this.forgetPasswordLinkLabel.Text = MemoryPatcher.DecryptString(11088);
            this.forgetPasswordLinkLabel.Click += new EventHandler(this.forgetPasswordLinkLabel_Click);
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.BackColor = Color.FromArgb(54, 54, 54);
            this.passwordTextBox.BorderStyle = BorderStyle.FixedSingle;
            this.passwordTextBox.Color1 = Color.FromArgb(54, 54, 54);
            this.passwordTextBox.ForeColor = Color.FromArgb(255, 255, 255);
            this.passwordTextBox.Location = new Point(84, 69);
            this.passwordTextBox.Margin = new Padding(2, 4, 2, 4);
            this.passwordTextBox.Name = MemoryPatcher.DecryptString(11124);
            this.passwordTextBox.PasswordChar = '*';
            this.passwordTextBox.Size = new Size(169, 22);
            this.passwordTextBox.Style = MemoryPatcher.DecryptString(11150);
            this.passwordTextBox.TabIndex = 0;
            // 
            // okButton
            // 
            this.okButton.BackColor = Color.Transparent;
            this.okButton.Checked = false;
            this.okButton.CheckedImage = null;
            this.okButton.CheckedImageDisabled = null;
            this.okButton.CheckedImageDown = null;
            this.okButton.CheckedImageOver = null;
            this.okButton.Color1 = Color.FromArgb(139, 168, 93);
            this.okButton.Color2 = Color.FromArgb(44, 44, 44);
            this.okButton.Color3 = Color.FromArgb(255, 255, 255);
            this.okButton.DefaultImage = null;
            this.okButton.Font = new Font(MemoryPatcher.DecryptString(11168), 13f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.okButton.ForeColor = Color.FromArgb(255, 255, 255);
            this.okButton.ImageDisabled = null;
            this.okButton.ImageDown = null;
            this.okButton.ImageOver = null;
            this.okButton.Location = new Point(97, 126);
            this.okButton.Margin = new Padding(2, 4, 2, 4);
            this.okButton.Name = MemoryPatcher.DecryptString(11188);
            this.okButton.Size = new Size(74, 22);
            this.okButton.Style = MemoryPatcher.DecryptString(11202);
            this.okButton.TabIndex = 1;
            this.okButton.Text = MemoryPatcher.DecryptString(11220);
            this.okButton.Undefined = false;
            this.okButton.UndefinedImage = null;
            this.okButton.UndefinedImageDown = null;
            this.okButton.UndefinedImageOver = null;
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.BackColor = Color.Transparent;
            this.cancelButton.Checked = false;
            this.cancelButton.CheckedImage = null;
            this.cancelButton.CheckedImageDisabled = null;
            this.cancelButton.CheckedImageDown = null;
            this.cancelButton.CheckedImageOver = null;
            this.cancelButton.Color1 = Color.FromArgb(139, 168, 93);
            this.cancelButton.Color2 = Color.FromArgb(44, 44, 44);
            this.cancelButton.Color3 = Color.FromArgb(255, 255, 255);
            this.cancelButton.DefaultImage = null;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Font = new Font(MemoryPatcher.DecryptString(11228), 13f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.cancelButton.ForeColor = Color.FromArgb(255, 255, 255);
            this.cancelButton.ImageDisabled = null;
            this.cancelButton.ImageDown = null;
            this.cancelButton.ImageOver = null;
            this.cancelButton.Location = new Point(178, 126);
            this.cancelButton.Margin = new Padding(2, 4, 2, 4);
            this.cancelButton.Name = MemoryPatcher.DecryptString(11248);
            this.cancelButton.Size = new Size(74, 22);
            this.cancelButton.Style = MemoryPatcher.DecryptString(11270);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = MemoryPatcher.DecryptString(11288);
            this.cancelButton.Undefined = false;
            this.cancelButton.UndefinedImage = null;
            this.cancelButton.UndefinedImageDown = null;
            this.cancelButton.UndefinedImageOver = null;
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            // 
            // userValueLabel
            // 
            this.userValueLabel.AutoSize = true;
            this.userValueLabel.BackColor = Color.Transparent;
            this.userValueLabel.ForeColor = Color.White;
            this.userValueLabel.Location = new Point(80, 45);
            this.userValueLabel.Margin = new Padding(2, 0, 2, 0);
            this.userValueLabel.Name = MemoryPatcher.DecryptString(11304);
            this.userValueLabel.Size = new Size(40, 13);
            this.userValueLabel.TabIndex = 5;
            this.userValueLabel.Text = MemoryPatcher.DecryptString(11330);
            // 
            // LoginForm
            // 
            base.AcceptButton = this.okButton;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = (Image)resources.GetObject(MemoryPatcher.DecryptString(11344));
            base.CancelButton = this.cancelButton;
            base.ClientSize = new Size(308, 161);
            base.Controls.Add(this.userValueLabel);
            base.Controls.Add(this.cancelButton);
            base.Controls.Add(this.okButton);
            base.Controls.Add(this.passwordTextBox);
            base.Controls.Add(this.forgetPasswordLinkLabel);
            base.Controls.Add(this.userLabel);
            base.Controls.Add(this.passwordLabel);
            this.Font = new Font(MemoryPatcher.DecryptString(11390), 11f, FontStyle.Regular, GraphicsUnit.Pixel, (byte)238);
            base.Icon = (Icon)resources.GetObject(MemoryPatcher.DecryptString(11410));
            base.Margin = new Padding(2, 4, 2, 4);
            base.Name = MemoryPatcher.DecryptString(11434);
            this.Text = MemoryPatcher.DecryptString(11456);
            base.Controls.SetChildIndex(this.passwordLabel, 0);
            base.Controls.SetChildIndex(this.userLabel, 0);
            base.Controls.SetChildIndex(this.forgetPasswordLinkLabel, 0);
            base.Controls.SetChildIndex(this.passwordTextBox, 0);
            base.Controls.SetChildIndex(this.okButton, 0);
            base.Controls.SetChildIndex(this.cancelButton, 0);
            base.Controls.SetChildIndex(this.userValueLabel, 0);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
	}
}
