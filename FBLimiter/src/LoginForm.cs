/*
 * A borderless, image-shaped sign-in dialog that checks a username and password against
 * PasswordManager.Instance. Typing in either box calls CheckStatus. OK calls Login and then either
 * closes with OK or shows a failure box and stays open. The forgotten-password link shows the
 * stored security question in frmForgotPassword, and if that dialog returns OK, this form closes
 * with Cancel. With no title bar, the caption picture and the Login label start a window drag on a
 * left press.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using FBLimiterShared.Source;

namespace FBLimiter
{
    public class LoginForm : Form
    {
        private IContainer components;
        private DorneBex.AxiomTextBox username;
        private DorneBex.AxiomTextBox password;
        private DorneBex.AxiomButton buttonOk;
        private DorneBex.AxiomButton buttonCancel;
        private Label label1;
        private Label label2;
        private DorneBex.AxiomSystemButton axiomSystemButton1;
        private PictureBox pictureBox1;
        private Label label3;
        private LinkLabel linkLabel;

        // Used on MouseDown at Company and LoginForm text
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, UInt32 Msg, int wParam, int lParam);
        [DllImportAttribute("user32.dll", CharSet = CharSet.Auto)]			
        public static extern bool ReleaseCapture();

        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                // 0xA1 is WM_NCLBUTTONDOWN and 0x2 is HTCAPTION, so Windows treats the press as
                // one on a title bar and drags the borderless window. ReleaseCapture must come
                // first, or the control keeps the mouse and no drag starts.
                SendMessage(this.Handle, 0xA1, 0x2, 0);
            }
        }

        /// <summary>
        /// This is the same drag as pictureBox1_MouseDown. label3 lies over the picture box and
        /// sits above it in the z-order, so without this handler presses on the title text would
        /// not move the window.
        /// </summary>
        private void loginFormText_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(this.Handle, 0xA1, 0x2, 0);
            }
        }


        public LoginForm()
        {
            InitializeComponent();
            // This key colour must match TransparencyKey (Lime is 0,255,0); pixels of that colour
            // are cut out of the window shape.
            Region = Shared.GetRegion(FBLimiter.Properties.Resources.LoginDialogBackground, Color.FromArgb(0, 255, 0));
        }

        void CheckStatus()
        {
            // OK is enabled only while both fields hold text; it starts disabled.
            if (username.Text != "" && password.Text != "")
                buttonOk.Enabled = true;
            else
                buttonOk.Enabled = false;
        }

        private void axiomTextBox1_TextChanged(object sender, EventArgs e)
        {
            CheckStatus();
        }

        private void axiomTextBox2_TextChanged(object sender, EventArgs e)
        {
            CheckStatus();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {


            // Both fields are passed exactly as typed, with no trimming; on failure the entered
            // text stays in the boxes.
            if (PasswordManager.Instance.Login(username.Text, password.Text))
            {
                // DialogResult is set before Close so that ShowDialog returns OK to the caller.
                this.DialogResult = DialogResult.OK;
                this.Close();
                
            }
            else
                DorneBex.AxiomMessageBox.ShowMessage(this, "Fail to login", "Login Error", MessageBoxButtons.OK, this.Icon);
        }

        private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // GetAccountSettings supplies the stored question that the recovery dialog shows.
            frmForgotPassword pwf = new frmForgotPassword();
            string u, p, q;
            PasswordManager.Instance.GetAccountSettings(out u, out p, out q);
            pwf.Question = q;
            if (pwf.ShowDialog(this) == DialogResult.OK)
            {
                DorneBex.AxiomMessageBox.ShowMessage(this, "Password has been sent to the mail account you provided earlier.", "Account Recovery", MessageBoxButtons.OK);
                // Recovery closes with Cancel, so the caller never takes it for a successful
                // sign-in.
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            // This runs whether or not recovery succeeded, because closing a form shown with
            // ShowDialog does not dispose it.
            pwf.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// buttonOk starts disabled until CheckStatus enables it. buttonCancel and
        /// axiomSystemButton1 both carry DialogResult.Cancel, so either one closes the dialog with
        /// Cancel without a click handler. AutoScaleMode None keeps controls at fixed pixel
        /// positions that match the shaped background.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LoginForm));
            username = new DorneBex.AxiomTextBox();
            password = new DorneBex.AxiomTextBox();
            buttonOk = new DorneBex.AxiomButton();
            buttonCancel = new DorneBex.AxiomButton();
            label1 = new Label();
            label2 = new Label();
            axiomSystemButton1 = new DorneBex.AxiomSystemButton();
            pictureBox1 = new PictureBox();
            label3 = new Label();
            linkLabel = new LinkLabel();
            ((ISupportInitialize)pictureBox1).BeginInit();
            this.SuspendLayout();
            // 
            // username
            // 
            username.BackColor = Color.FromArgb(31, 31, 31);
            username.BorderStyle = BorderStyle.FixedSingle;
            username.ForeColor = Color.White;
            username.Location = new Point(88, 48);
            username.Name = "username";
            username.Size = new Size(94, 20);
            username.TabIndex = 0;
            username.TextChanged += new EventHandler(axiomTextBox1_TextChanged);
            // 
            // password
            // 
            password.BackColor = Color.FromArgb(31, 31, 31);
            password.BorderStyle = BorderStyle.FixedSingle;
            password.ForeColor = Color.White;
            password.Location = new Point(262, 48);
            password.Name = "password";
            password.PasswordChar = '*';
            password.Size = new Size(91, 20);
            password.TabIndex = 1;
            password.TextChanged += new EventHandler(axiomTextBox2_TextChanged);
            // 
            // buttonOk
            // 
            buttonOk.Checked = false;
            buttonOk.CheckedImage = null;
            buttonOk.CheckedImageDisabled = null;
            buttonOk.CheckedImageDown = null;
            buttonOk.CheckedImageOver = null;
            buttonOk.DefaultImage = null;
            buttonOk.Enabled = false;
            buttonOk.Font = new Font("Arial", 10f);
            buttonOk.ImageDisabled = null;
            buttonOk.ImageDown = null;
            buttonOk.ImageOver = null;
            buttonOk.Location = new Point(181, 84);
            buttonOk.Name = "buttonOk";
            buttonOk.Size = new Size(75, 23);
            buttonOk.TabIndex = 2;
            buttonOk.Text = "OK";
            buttonOk.UseVisualStyleBackColor = true;
            buttonOk.Click += new EventHandler(buttonOk_Click);
            // 
            // buttonCancel
            // 
            buttonCancel.Checked = false;
            buttonCancel.CheckedImage = null;
            buttonCancel.CheckedImageDisabled = null;
            buttonCancel.CheckedImageDown = null;
            buttonCancel.CheckedImageOver = null;
            buttonCancel.DefaultImage = null;
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Font = new Font("Arial", 10f);
            buttonCancel.ImageDisabled = null;
            buttonCancel.ImageDown = null;
            buttonCancel.ImageOver = null;
            buttonCancel.Location = new Point(262, 84);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(75, 23);
            buttonCancel.TabIndex = 3;
            buttonCancel.Text = "Cancel";
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.BackColor = Color.Transparent;
            label1.ForeColor = Color.White;
            label1.Location = new Point(9, 50);
            label1.Name = "label1";
            label1.Size = new Size(58, 13);
            label1.TabIndex = 4;
            label1.Text = "Username:";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.BackColor = Color.Transparent;
            label2.ForeColor = Color.White;
            label2.Location = new Point(188, 50);
            label2.Name = "label2";
            label2.Size = new Size(53, 13);
            label2.TabIndex = 5;
            label2.Text = "Password:";
            // 
            // axiomSystemButton1
            // 
            axiomSystemButton1.DialogResult = DialogResult.Cancel;
            axiomSystemButton1.Location = new Point(353, 13);
            axiomSystemButton1.Name = "axiomSystemButton1";
            axiomSystemButton1.Size = new Size(31, 15);
            axiomSystemButton1.SystemButtonType = DorneBex.AxiomSystemButton.SystemButtonTypeEnum.Close;
            axiomSystemButton1.TabIndex = 6;
            axiomSystemButton1.Text = "axiomSystemButton1";
            axiomSystemButton1.UseVisualStyleBackColor = true;
            // 
            // pictureBox1
            // 
            pictureBox1.BackColor = Color.Transparent;
            pictureBox1.Location = new Point(7, 8);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(340, 24);
            pictureBox1.TabIndex = 7;
            pictureBox1.TabStop = false;
            pictureBox1.MouseDown += new MouseEventHandler(pictureBox1_MouseDown);
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.BackColor = Color.Transparent;
            label3.Font = new Font("Arial", 11.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
            label3.ForeColor = Color.White;
            label3.Location = new Point(12, 10);
            label3.Name = "label3";
            label3.Size = new Size(41, 18);
            label3.TabIndex = 8;
            label3.Text = "Login";
            label3.MouseDown += new MouseEventHandler(loginFormText_MouseDown);
            // 
            // linkLabel
            // 
            linkLabel.ActiveLinkColor = Color.White;
            linkLabel.AutoSize = true;
            linkLabel.BackColor = Color.Transparent;
            linkLabel.ForeColor = Color.White;
            linkLabel.LinkColor = Color.FromArgb(0, 192, 0);
            linkLabel.Location = new Point(12, 90);
            linkLabel.Name = "linkLabel";
            linkLabel.Size = new Size(91, 13);
            linkLabel.TabIndex = 9;
            linkLabel.TabStop = true;
            linkLabel.Text = "Forgot password?";
            linkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(linkLabel_LinkClicked);
            // 
            // LoginForm
            // 
            AcceptButton = buttonOk;
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackgroundImage = (Image)resources.GetObject("$this.BackgroundImage");
            CancelButton = buttonCancel;
            ClientSize = new Size(394, 112);
            this.Controls.Add(linkLabel);
            this.Controls.Add(label3);
            this.Controls.Add(pictureBox1);
            this.Controls.Add(axiomSystemButton1);
            this.Controls.Add(label2);
            this.Controls.Add(label1);
            this.Controls.Add(buttonCancel);
            this.Controls.Add(buttonOk);
            this.Controls.Add(password);
            this.Controls.Add(username);
            FormBorderStyle = FormBorderStyle.None;
            Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "LoginForm";
            StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Login";
            TransparencyKey = Color.Lime;
            ((ISupportInitialize)pictureBox1).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
