/*
 * A borderless dialog that asks for a user name and a secret answer, then asks PasswordManager to
 * delete that user's registration. The two text boxes re-run CheckState on every edit, so OK is
 * enabled only while both hold text. A successful delete closes the dialog with DialogResult.OK.
 * Cancel closes it with DialogResult.Cancel. The caller sets Question before showing the dialog,
 * and the form is dragged by its title label.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DorneBex;
using FBLimiter.Properties;
using FBLimiterShared.Source;

namespace FBLimiter
{
	public class frmForgotPassword : Form
	{
		private IContainer components;

		private AxiomButton btnOk;

		private Label lblForgotPasswordTitle;

		private AxiomSystemButton axiomSystemButton1;

		private AxiomButton btnCancel;

		private AxiomTextBox txtSecretAnswer;

		private AxiomTextBox txtUserName;

		private Label label1;

		private Label label2;

		private Label label3;

		private Label lblSecretQuestion;

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, int wParam, int lParam);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern bool ReleaseCapture();

		private void lblForgotPasswordTitle_MouseDown(object sender, MouseEventArgs e)
		{
			// Only a left press starts a drag; other buttons are ignored.
			if (e.Button != MouseButtons.Left)
			{
				return;
			}
			ReleaseCapture();
			// Windows treats 161 (WM_NCLBUTTONDOWN) with 2 (HTCAPTION) as a press on the title
			// bar, so this lets the borderless form be dragged. The label's mouse capture must be
			// released first, or the drag does not start.
			SendMessage(base.Handle, 161u, 2, 0);
		}

		public frmForgotPassword()
		{
			InitializeComponent();
			// The key colour (0,255,0) is the same as the Lime TransparencyKey.
			base.Region = Shared.GetRegion(Resources.RegisterDialogBackground, Color.FromArgb(0, 255, 0));
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// This is write-only. Set it before showing the dialog, or the label keeps its designer
		/// text.
		/// </summary>
		public string Question
		{
			set
			{
				lblSecretQuestion.Text = value;
			}
		}

		private void txtUserName_TextChanged(object sender, EventArgs e)
		{
			CheckState();
		}

		private void txtSecretAnswer_TextChanged(object sender, EventArgs e)
		{
			CheckState();
		}

		private void CheckState()
		{
			// Whitespace-only text still counts as filled.
			btnOk.Enabled = !string.IsNullOrEmpty(txtUserName.Text) && !string.IsNullOrEmpty(txtSecretAnswer.Text);
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			// On failure the dialog stays open, so the user can try again.
			if (PasswordManager.Instance.DeleteRegistration(txtUserName.Text, txtSecretAnswer.Text))
			{
				// This result tells a ShowDialog caller that the registration was removed.
				base.DialogResult = DialogResult.OK;
				Close();
			}
			else
			{
				AxiomMessageBox.ShowMessage(this, HiddenStrings.StringTable.GetString(3772), HiddenStrings.StringTable.GetString(3886), MessageBoxButtons.OK);
			}
		}

		protected override void Dispose(bool disposing)
		{
			// InitializeComponent never assigns components, so it stays null here and this check
			// skips the call.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// btnOk starts disabled and is re-enabled only through CheckState. Because it is also the
		/// AcceptButton, Enter does nothing until both boxes have text. TransparencyKey is Lime and
		/// there is no border, so the Region set in the constructor gives the form its shape.
		/// </summary>
		private void InitializeComponent()
		{
			btnOk = new AxiomButton();
			lblForgotPasswordTitle = new Label();
			axiomSystemButton1 = new AxiomSystemButton();
			btnCancel = new AxiomButton();
			txtSecretAnswer = new AxiomTextBox();
			txtUserName = new AxiomTextBox();
			label1 = new Label();
			label2 = new Label();
			label3 = new Label();
			lblSecretQuestion = new Label();
			SuspendLayout();
			btnOk.Checked = false;
			btnOk.CheckedImage = null;
			btnOk.CheckedImageDisabled = null;
			btnOk.CheckedImageDown = null;
			btnOk.CheckedImageOver = null;
			btnOk.DefaultImage = null;
			btnOk.Enabled = false;
			btnOk.Font = new Font(HiddenStrings.StringTable.GetString(3906), 10f);
			btnOk.ImageDisabled = null;
			btnOk.ImageDown = null;
			btnOk.ImageOver = null;
			btnOk.Location = new Point(236, 207);
			btnOk.Name = HiddenStrings.StringTable.GetString(3922);
			btnOk.Size = new Size(75, 23);
			btnOk.TabIndex = 2;
			btnOk.Text = HiddenStrings.StringTable.GetString(3936);
			btnOk.UseVisualStyleBackColor = true;
			btnOk.Click += new EventHandler(btnOk_Click);
			lblForgotPasswordTitle.BackColor = Color.Transparent;
			lblForgotPasswordTitle.Font = new Font(HiddenStrings.StringTable.GetString(3944), 9.75f, FontStyle.Regular, GraphicsUnit.Point, 238);
			lblForgotPasswordTitle.ForeColor = Color.White;
			lblForgotPasswordTitle.Location = new Point(13, 11);
			lblForgotPasswordTitle.Name = HiddenStrings.StringTable.GetString(3960);
			lblForgotPasswordTitle.Size = new Size(390, 19);
			lblForgotPasswordTitle.TabIndex = 1;
			lblForgotPasswordTitle.Text = HiddenStrings.StringTable.GetString(4008);
			lblForgotPasswordTitle.MouseDown += new MouseEventHandler(lblForgotPasswordTitle_MouseDown);
			axiomSystemButton1.Location = new Point(409, 12);
			axiomSystemButton1.Name = HiddenStrings.StringTable.GetString(4042);
			axiomSystemButton1.Size = new Size(31, 15);
			axiomSystemButton1.SystemButtonType = AxiomSystemButton.SystemButtonTypeEnum.Close;
			axiomSystemButton1.TabIndex = 2;
			axiomSystemButton1.Text = HiddenStrings.StringTable.GetString(4082);
			axiomSystemButton1.UseVisualStyleBackColor = true;
			btnCancel.Checked = false;
			btnCancel.CheckedImage = null;
			btnCancel.CheckedImageDisabled = null;
			btnCancel.CheckedImageDown = null;
			btnCancel.CheckedImageOver = null;
			btnCancel.DefaultImage = null;
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Font = new Font(HiddenStrings.StringTable.GetString(4122), 10f);
			btnCancel.ImageDisabled = null;
			btnCancel.ImageDown = null;
			btnCancel.ImageOver = null;
			btnCancel.Location = new Point(317, 207);
			btnCancel.Name = HiddenStrings.StringTable.GetString(4138);
			btnCancel.Size = new Size(75, 23);
			btnCancel.TabIndex = 3;
			btnCancel.Text = HiddenStrings.StringTable.GetString(4160);
			btnCancel.UseVisualStyleBackColor = true;
			btnCancel.Click += new EventHandler(btnCancel_Click);
			txtSecretAnswer.BackColor = Color.FromArgb(31, 31, 31);
			txtSecretAnswer.BorderStyle = BorderStyle.FixedSingle;
			txtSecretAnswer.ForeColor = Color.White;
			txtSecretAnswer.Location = new Point(162, 126);
			txtSecretAnswer.Name = HiddenStrings.StringTable.GetString(4176);
			txtSecretAnswer.Size = new Size(230, 20);
			txtSecretAnswer.TabIndex = 1;
			txtSecretAnswer.TextChanged += new EventHandler(txtSecretAnswer_TextChanged);
			txtUserName.BackColor = Color.FromArgb(31, 31, 31);
			txtUserName.BorderStyle = BorderStyle.FixedSingle;
			txtUserName.ForeColor = Color.White;
			txtUserName.Location = new Point(162, 70);
			txtUserName.Name = HiddenStrings.StringTable.GetString(4210);
			txtUserName.Size = new Size(230, 20);
			txtUserName.TabIndex = 0;
			txtUserName.TextChanged += new EventHandler(txtUserName_TextChanged);
			label1.AutoSize = true;
			label1.BackColor = Color.Transparent;
			label1.Font = new Font(HiddenStrings.StringTable.GetString(4236), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 238);
			label1.ForeColor = Color.White;
			label1.Location = new Point(69, 72);
			label1.Name = HiddenStrings.StringTable.GetString(4252);
			label1.Size = new Size(58, 13);
			label1.TabIndex = 19;
			label1.Text = HiddenStrings.StringTable.GetString(4268);
			label2.AutoSize = true;
			label2.BackColor = Color.Transparent;
			label2.Font = new Font(HiddenStrings.StringTable.GetString(4290), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 238);
			label2.ForeColor = Color.White;
			label2.Location = new Point(45, 99);
			label2.Name = HiddenStrings.StringTable.GetString(4306);
			label2.Size = new Size(82, 13);
			label2.TabIndex = 20;
			label2.Text = HiddenStrings.StringTable.GetString(4322);
			label3.AutoSize = true;
			label3.BackColor = Color.Transparent;
			label3.Font = new Font(HiddenStrings.StringTable.GetString(4356), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 238);
			label3.ForeColor = Color.White;
			label3.Location = new Point(50, 128);
			label3.Name = HiddenStrings.StringTable.GetString(4372);
			label3.Size = new Size(77, 13);
			label3.TabIndex = 21;
			label3.Text = HiddenStrings.StringTable.GetString(4388);
			lblSecretQuestion.AutoSize = true;
			lblSecretQuestion.BackColor = Color.Transparent;
			lblSecretQuestion.Font = new Font(HiddenStrings.StringTable.GetString(4418), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 238);
			lblSecretQuestion.ForeColor = Color.White;
			lblSecretQuestion.Location = new Point(159, 99);
			lblSecretQuestion.Name = HiddenStrings.StringTable.GetString(4434);
			lblSecretQuestion.Size = new Size(50, 13);
			lblSecretQuestion.TabIndex = 22;
			lblSecretQuestion.Text = HiddenStrings.StringTable.GetString(4472);
			base.AcceptButton = btnOk;
			base.AutoScaleMode = AutoScaleMode.None;
			BackgroundImage = FBLimiter.Properties.Resources.RegisterDialogBackground;
			base.CancelButton = btnCancel;
			base.ClientSize = new Size(452, 242);
			base.Controls.Add(lblSecretQuestion);
			base.Controls.Add(label3);
			base.Controls.Add(label2);
			base.Controls.Add(label1);
			base.Controls.Add(txtUserName);
			base.Controls.Add(txtSecretAnswer);
			base.Controls.Add(btnCancel);
			base.Controls.Add(axiomSystemButton1);
			base.Controls.Add(lblForgotPasswordTitle);
			base.Controls.Add(btnOk);
			base.FormBorderStyle = FormBorderStyle.None;
			base.Name = HiddenStrings.StringTable.GetString(4492);
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			Text = HiddenStrings.StringTable.GetString(4530);
			TransparencyKey = Color.Lime;
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
