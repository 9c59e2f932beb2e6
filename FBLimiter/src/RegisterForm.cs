/*
 * Collects registration details in six text fields built by AddField, each of which reruns
 * CheckStatus on every change, so OK is enabled only while the form is complete. OK has no
 * DialogResult of its own, so buttonOk_Click decides whether the window closes: it closes with OK
 * only if PasswordManager.Instance.Register accepts the data. Skip and Cancel close through their
 * preset DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DorneBex;
using FBLimiterShared.Source;

namespace FBLimiter
{
    /// <summary>
    /// First start: the user name, password (twice), e-mail and secret question and answer that
    /// PasswordManager keeps. OK is enabled once all are filled and the passwords match and
    /// closes with OK after registering; Skip closes with Ignore; closing closes with Cancel.
    /// </summary>
    public class RegisterForm : Form
    {
        private AxiomTextBox username;
        private AxiomTextBox password;
        private AxiomTextBox confirmPassword;
        private AxiomTextBox email;
        private AxiomTextBox secretQuestion;
        private AxiomTextBox secretAnswer;
        private AxiomButton buttonOk;
        private AxiomButton buttonSkip;
        private AxiomButton buttonCancel;
        private AxiomSystemButton axiomSystemButton1;
        private Label formText;

        public RegisterForm()
        {
            InitializeComponent();
            // The key colour matches TransparencyKey (Lime), as on the other dialogs.
            Region = Shared.GetRegion(Properties.Resources.RegisterDialogBackground, Color.FromArgb(0, 255, 0));
        }

        /// <summary>
        /// confirmPassword needs no emptiness test, because it must equal password, which is
        /// already required. For example, "abc" twice with every other field filled enables OK,
        /// while "abc" and "abd" leaves it off. Text made only of spaces counts as filled.
        /// </summary>
        private void CheckStatus(object sender, EventArgs e)
        {
            buttonOk.Enabled = username.Text != "" && password.Text != "" && email.Text != ""
                && secretQuestion.Text != "" && secretAnswer.Text != "" && password.Text == confirmPassword.Text;
        }

        /// <summary>
        /// When Register fails, the form stays open with the entries kept so the user can retry;
        /// with DialogResult None on the button, nothing else closes it.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            if (PasswordManager.Instance.Register(username.Text, password.Text, email.Text, secretQuestion.Text, secretAnswer.Text))
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else
                AxiomMessageBox.ShowMessage(this, "The registration could not be saved.", "Registration", MessageBoxButtons.OK, Icon);
        }

        /// <summary>
        /// Row r puts the label at y 44 + 26r and the box 2 px higher. Row 5, the last, lands at
        /// 174 and 172, above the buttons at 204. TabIndex follows the row, so Tab walks the fields
        /// top to bottom.
        /// </summary>
        private AxiomTextBox AddField(string caption, int row, bool secret)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.BackColor = Color.Transparent;
            label.ForeColor = Color.White;
            label.Location = new Point(40, 44 + row * 26);
            label.Text = caption;
            AxiomTextBox box = new AxiomTextBox();
            box.BackColor = Color.FromArgb(31, 31, 31);
            box.BorderStyle = BorderStyle.FixedSingle;
            box.ForeColor = Color.White;
            box.Location = new Point(190, 42 + row * 26);
            box.Size = new Size(220, 20);
            box.TabIndex = row;
            if (secret)
                box.PasswordChar = '*';
            box.TextChanged += CheckStatus;
            Controls.Add(label);
            Controls.Add(box);
            return box;
        }

        /// <summary>
        /// The three buttons share y 204 and a size of 75 by 23, and sit 81 px apart at x 205, 286
        /// and 367.
        /// </summary>
        private AxiomButton AddButton(string text, int x, DialogResult result)
        {
            AxiomButton button = new AxiomButton();
            button.DialogResult = result;
            button.Font = new Font("Arial", 10f);
            button.Location = new Point(x, 204);
            button.Size = new Size(75, 23);
            button.Text = text;
            Controls.Add(button);
            return button;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            formText = new Label();
            formText.AutoSize = true;
            formText.BackColor = Color.Transparent;
            formText.Font = new Font("Arial", 11.25f);
            formText.ForeColor = Color.White;
            formText.Location = new Point(12, 10);
            formText.Text = "Register";
            Controls.Add(formText);
            axiomSystemButton1 = new AxiomSystemButton();
            axiomSystemButton1.DialogResult = DialogResult.Cancel;
            axiomSystemButton1.Location = new Point(411, 13);
            axiomSystemButton1.Size = new Size(31, 15);
            axiomSystemButton1.SystemButtonType = AxiomSystemButton.SystemButtonTypeEnum.Close;
            Controls.Add(axiomSystemButton1);
            username = AddField("User name:", 0, false);
            password = AddField("Password:", 1, true);
            confirmPassword = AddField("Confirm password:", 2, true);
            email = AddField("E-mail:", 3, false);
            secretQuestion = AddField("Secret question:", 4, false);
            secretAnswer = AddField("Secret answer:", 5, false);
            buttonOk = AddButton("OK", 205, DialogResult.None);
            buttonOk.Enabled = false;
            buttonOk.Click += buttonOk_Click;
            buttonSkip = AddButton("Skip", 286, DialogResult.Ignore);
            buttonCancel = AddButton("Cancel", 367, DialogResult.Cancel);
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            AutoScaleMode = AutoScaleMode.None;
            BackgroundImage = Properties.Resources.RegisterDialogBackground;
            ClientSize = new Size(452, 242);
            FormBorderStyle = FormBorderStyle.None;
            Icon = Properties.Resources.fblimiter;
            Name = "RegisterForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Register";
            TransparencyKey = Color.Lime;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
