/*
 * Runs a password-recovery dialog. The constructor shows the text for the given secret question
 * and the machine's hardware ID in read-only boxes, and the user types an answer. Continue passes
 * that answer to the CheckSecretAnswer subscriber and closes with OK only if it accepts. Cancel
 * closes with Cancel. The caller must subscribe before showing the form, and can read SecretAnswer
 * after it closes.
 */
using SoltaLor.MelneNor;
using FBLimiterShared.Helpers;

namespace FBLimiter.Forms
{
    using DorneBex;
    using FBLimiterShared.Controllers;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    /// <summary>
    /// Results are OK only after a subscriber accepts the answer, and Cancel otherwise.
    /// </summary>
    public class ForgotPasswordForm : AxiomForm
    {
        private IContainer components;
        private Label label1;
        private Label label2;
        private Label label3;
        private AxiomTextBox txtQuestion;
        private AxiomTextBox txtAnswer;
        private AxiomButton btnContinue;
        private AxiomButton btnCancel;
        private AxiomTextBox txtHardwareID;
        private Label label4;
        private Label label5;
        private SecretQuestion secretQuestion;

        /// <summary>
        /// Raised on each Continue click with the form, the constructor's question and the
        /// untrimmed answer text; with several subscribers, the result that counts is the one the
        /// last handler returns.
        /// </summary>
        public event CheckSecretAnswerHandler CheckSecretAnswer;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private bool IsAnswerCorrect()
        {
            // With no subscriber this returns false, so Continue can never confirm the dialog.
            // Only the subscriber decides whether the answer matches.
            return ((this.CheckSecretAnswer != null) && this.CheckSecretAnswer(this, this.secretQuestion, this.txtAnswer.Text));
        }

        public ForgotPasswordForm(SecretQuestion secretQuestion)
        {
            // Must run first, since the text boxes filled below are created inside it.
            this.InitializeComponent();
            // Kept so the handler receives the same question whose text is shown.
            this.secretQuestion = secretQuestion;
            this.txtQuestion.Text = SecretQuestionHelper.GetSecretQuestion(secretQuestion);
            // Shown for the user to read or copy; this form never compares it with anything.
            this.txtHardwareID.Text = ActivationManager.HardwareID;
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ForgotPasswordForm));
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.txtQuestion = new AxiomTextBox();
            this.txtAnswer = new AxiomTextBox();
            this.btnContinue = new AxiomButton();
            this.btnCancel = new AxiomButton();
            this.txtHardwareID = new AxiomTextBox();
            this.label4 = new Label();
            this.label5 = new Label();
            
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Location = new Point(12, 50);
            this.label1.Name = "label1";
            this.label1.Size = new Size(61, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "ID Gerekli";
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.Transparent;
            this.label2.Location = new Point(12, 104);
            this.label2.Name = "label2";
            this.label2.Size = new Size(90, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Güvenlik Sorusu";
            this.label3.AutoSize = true;
            this.label3.BackColor = Color.Transparent;
            this.label3.Location = new Point(12, 130);
            this.label3.Name = "label3";
            this.label3.Size = new Size(81, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Güvenlik Cevabı";
            this.txtQuestion.BackColor = Color.FromArgb(0x36, 0x36, 0x36);
            this.txtQuestion.BorderStyle = BorderStyle.FixedSingle;
            this.txtQuestion.Color1 = Color.FromArgb(0x36, 0x36, 0x36);
            this.txtQuestion.ForeColor = Color.FromArgb(0xff, 0xff, 0xff);
            this.txtQuestion.Location = new Point(0x65, 0x66);
            this.txtQuestion.Name = "txtQuestion";
            this.txtQuestion.ReadOnly = true;
            this.txtQuestion.Size = new Size(0xe4, 0x16);
            this.txtQuestion.Style = "AxiomTextBox";
            this.txtQuestion.TabIndex = 1;
            this.txtAnswer.BackColor = Color.FromArgb(0x36, 0x36, 0x36);
            this.txtAnswer.BorderStyle = BorderStyle.FixedSingle;
            this.txtAnswer.Color1 = Color.FromArgb(0x36, 0x36, 0x36);
            this.txtAnswer.ForeColor = Color.FromArgb(0xff, 0xff, 0xff);
            this.txtAnswer.Location = new Point(0x65, 0x80);
            this.txtAnswer.Name = "txtAnswer";
            this.txtAnswer.Size = new Size(0xe4, 0x16);
            this.txtAnswer.Style = "AxiomTextBox";
            this.txtAnswer.TabIndex = 2;
            this.btnContinue.BackColor = Color.Transparent;
            this.btnContinue.Checked = false;
            this.btnContinue.CheckedImage = (Image) null;
            this.btnContinue.CheckedImageDisabled = (Image) null;
            this.btnContinue.CheckedImageDown = (Image) null;
            this.btnContinue.CheckedImageOver = (Image) null;
            this.btnContinue.Color1 = Color.FromArgb(0x8b, 0xa8, 0x5d);
            this.btnContinue.Color2 = Color.FromArgb(0x2c, 0x2c, 0x2c);
            this.btnContinue.Color3 = Color.FromArgb(0xff, 0xff, 0xff);
            this.btnContinue.DefaultImage = (Image) null;
            this.btnContinue.Font = new Font("Segoe UI", 13f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnContinue.ForeColor = Color.FromArgb(0xff, 0xff, 0xff);
            this.btnContinue.ImageDisabled = (Image) null;
            this.btnContinue.ImageDown = (Image) null;
            this.btnContinue.ImageOver = (Image) null;
            this.btnContinue.Location = new Point(0x97, 0xa4);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new Size(0x4b, 0x17);
            this.btnContinue.Style = "AxiomButton";
            this.btnContinue.TabIndex = 3;
            this.btnContinue.Text = "Devam Et";
            this.btnContinue.Undefined = false;
            this.btnContinue.UndefinedImage = (Image) null;
            this.btnContinue.UndefinedImageDown = (Image) null;
            this.btnContinue.UndefinedImageOver = (Image) null;
            this.btnContinue.UseVisualStyleBackColor = true;
            this.btnContinue.Click += new EventHandler(this.btnContinue_Click);
            this.btnCancel.BackColor = Color.Transparent;
            this.btnCancel.Checked = false;
            this.btnCancel.CheckedImage = (Image) null;
            this.btnCancel.CheckedImageDisabled = (Image) null;
            this.btnCancel.CheckedImageDown = (Image) null;
            this.btnCancel.CheckedImageOver = (Image) null;
            this.btnCancel.Color1 = Color.FromArgb(0x8b, 0xa8, 0x5d);
            this.btnCancel.Color2 = Color.FromArgb(0x2c, 0x2c, 0x2c);
            this.btnCancel.Color3 = Color.FromArgb(0xff, 0xff, 0xff);
            this.btnCancel.DefaultImage = (Image) null;
            this.btnCancel.Font = new Font("Segoe UI", 13f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnCancel.ForeColor = Color.FromArgb(0xff, 0xff, 0xff);
            this.btnCancel.ImageDisabled = (Image) null;
            this.btnCancel.ImageDown = (Image) null;
            this.btnCancel.ImageOver = (Image) null;
            this.btnCancel.Location = new Point(0xe8, 0xa4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(0x4b, 0x17);
            this.btnCancel.Style = "AxiomButton";
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "İptal";
            this.btnCancel.Undefined = false;
            this.btnCancel.UndefinedImage = (Image) null;
            this.btnCancel.UndefinedImageDown = (Image) null;
            this.btnCancel.UndefinedImageOver = (Image) null;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.txtHardwareID.BackColor = Color.FromArgb(0x36, 0x36, 0x36);
            this.txtHardwareID.BorderStyle = BorderStyle.FixedSingle;
            this.txtHardwareID.Color1 = Color.FromArgb(0x36, 0x36, 0x36);
            this.txtHardwareID.ForeColor = Color.FromArgb(0xff, 0xff, 0xff);
            this.txtHardwareID.Location = new Point(0x65, 0x4c);
            this.txtHardwareID.Name = "txtHardwareID";
            this.txtHardwareID.ReadOnly = true;
            this.txtHardwareID.Size = new Size(0xe4, 0x16);
            this.txtHardwareID.Style = "AxiomTextBox";
            this.txtHardwareID.TabIndex = 0;
            this.label4.AutoSize = true;
            this.label4.BackColor = Color.Transparent;
            this.label4.Location = new Point(12, 0x4e);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x4a, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = "Soru(lar):";
            this.label5.AutoSize = true;
            this.label5.BackColor = Color.Transparent;
            this.label5.Location = new Point(0x67, 0x32);
            this.label5.Name = "label5";
            this.label5.Size = new Size(40, 13);
            this.label5.TabIndex = 7;
            this.label5.Text = "(*) ile işaretlenmiş ID'yi giriniz:";
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = (Image) resources.GetObject("$this.BackgroundImage");
            base.ClientSize = new Size(0x16d, 0xc4);
            base.Controls.Add(this.label5);
            base.Controls.Add(this.txtHardwareID);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnContinue);
            base.Controls.Add(this.txtAnswer);
            base.Controls.Add(this.txtQuestion);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.label3);
            this.Font = new Font("Segoe UI", 11f, FontStyle.Regular, GraphicsUnit.Pixel, (byte) 0xee);
            base.Name = "ForgotPasswordForm";
            base.ShowInTaskbar = false;
            this.Text = "Şifremi Unuttum";
            base.Controls.SetChildIndex(this.label3, 0);
            base.Controls.SetChildIndex(this.label2, 0);
            base.Controls.SetChildIndex(this.label1, 0);
            base.Controls.SetChildIndex(this.txtQuestion, 0);
            base.Controls.SetChildIndex(this.txtAnswer, 0);
            base.Controls.SetChildIndex(this.btnContinue, 0);
            base.Controls.SetChildIndex(this.btnCancel, 0);
            base.Controls.SetChildIndex(this.label4, 0);
            base.Controls.SetChildIndex(this.txtHardwareID, 0);
            base.Controls.SetChildIndex(this.label5, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void btnContinue_Click(object sender, EventArgs e)
        {
            // A wrong answer leaves the dialog open with no message, so the user may retry or
            // cancel.
            if (IsAnswerCorrect())
            {
                base.DialogResult = DialogResult.OK;
                base.Close();
            }
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
            base.Close();
        }

        public string SecretAnswer
        {
            get
            {
                // Returns whatever is in the box, including an empty or rejected answer after a
                // cancel.
                return this.txtAnswer.Text;
            }
        }
    }
}
