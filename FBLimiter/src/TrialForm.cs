/*
 * Starts in the activation-failed state with OK hidden and only Cancel shown. PrepareDialog,
 * called before showing, replaces the title, the message and the serial and decides whether OK
 * appears.
 */
using System.Drawing;
using System.Windows.Forms;
using DorneBex;

namespace FBLimiter
{
    /// <summary>
    /// Tells the licence state and this copy's serial number. OK, which lets the program go on,
    /// is offered only when PrepareDialog allows it; Cancel ends. Unprepared, it says that the
    /// activation failed and offers no way on.
    /// </summary>
    public class TrialForm : Form
    {
        private Label titleLabel;
        private Label messageLabel;
        private Label serialLabel;
        private AxiomTextBox serialNumber;
        private AxiomButton buttonOk;
        private AxiomButton buttonCancel;

        public TrialForm()
        {
            InitializeComponent();
            Region = FBLimiterShared.Source.Shared.GetRegion(Properties.Resources.RegisterDialogBackground, Color.FromArgb(0, 255, 0));
        }

        /// <param name="message">The licence state told to the user.</param>
        /// <param name="trial">Whether the state is one of the trial's (the title says so).</param>
        /// <param name="allowContinue">Whether OK lets the program go on.</param>
        /// <param name="serial">This copy's serial number.</param>
        public void PrepareDialog(string message, bool trial, bool allowContinue, string serial)
        {
            titleLabel.Text = trial ? Strings.Trial : Strings.ActivateProduct;
            messageLabel.Text = message;
            // The box is read-only, so the serial can be selected but not edited.
            serialNumber.Text = serial;
            // Passing false leaves Cancel as the only button, so the dialog can end only with
            // Cancel.
            buttonOk.Visible = allowContinue;
        }

        private void InitializeComponent()
        {
            titleLabel = new Label();
            messageLabel = new Label();
            serialLabel = new Label();
            serialNumber = new AxiomTextBox();
            buttonOk = new AxiomButton();
            buttonCancel = new AxiomButton();
            SuspendLayout();
            titleLabel.BackColor = Color.Transparent;
            titleLabel.Font = new Font("Arial", 11.25f);
            titleLabel.ForeColor = Color.White;
            titleLabel.Location = new Point(12, 10);
            titleLabel.Size = new Size(420, 20);
            titleLabel.Text = Strings.ActivationFailedCaption;
            messageLabel.BackColor = Color.Transparent;
            messageLabel.ForeColor = Color.White;
            messageLabel.Location = new Point(14, 45);
            messageLabel.Size = new Size(424, 80);
            messageLabel.Text = Strings.ActivationFailed;
            serialLabel.AutoSize = true;
            serialLabel.BackColor = Color.Transparent;
            serialLabel.ForeColor = Color.White;
            serialLabel.Location = new Point(14, 140);
            serialLabel.Text = "Serial number:";
            serialNumber.BackColor = Color.FromArgb(31, 31, 31);
            serialNumber.BorderStyle = BorderStyle.FixedSingle;
            serialNumber.ForeColor = Color.White;
            serialNumber.Location = new Point(110, 138);
            serialNumber.ReadOnly = true;
            serialNumber.Size = new Size(250, 20);
            buttonOk.DialogResult = DialogResult.OK;
            buttonOk.Font = new Font("Arial", 10f);
            buttonOk.Location = new Point(282, 200);
            buttonOk.Size = new Size(75, 23);
            buttonOk.Text = "OK";
            buttonOk.Visible = false;
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Font = new Font("Arial", 10f);
            buttonCancel.Location = new Point(363, 200);
            buttonCancel.Size = new Size(75, 23);
            buttonCancel.Text = "Cancel";
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            AutoScaleMode = AutoScaleMode.None;
            BackgroundImage = Properties.Resources.RegisterDialogBackground;
            ClientSize = new Size(452, 242);
            Controls.Add(titleLabel);
            Controls.Add(messageLabel);
            Controls.Add(serialLabel);
            Controls.Add(serialNumber);
            Controls.Add(buttonOk);
            Controls.Add(buttonCancel);
            FormBorderStyle = FormBorderStyle.None;
            Icon = Properties.Resources.fblimiter;
            Name = "TrialForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "FBLimiter";
            TransparencyKey = Color.Lime;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
