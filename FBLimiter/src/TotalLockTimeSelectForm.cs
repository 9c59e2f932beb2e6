/*
 * Shows two spinners, hours up to 168 and minutes up to 59, starting at 0 h 30 min, and converts
 * them to and from seconds through Duration. The OK click handler copies Duration into the static
 * blockedTime before the button's DialogResult closes the window, so the value is set when
 * ShowDialog returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DorneBex;

namespace FBLimiter
{
    /// <summary>
    /// Asks how long a total lock lasts. OK leaves the choice, in seconds, in blockedTime for the
    /// main window to read; Cancel leaves blockedTime as it was.
    /// </summary>
    public class TotalLockTimeSelectForm : Form
    {
        /// <summary>The duration chosen last, in seconds.</summary>
        public static int blockedTime;

        private Label question1;
        private Label question2;
        private NumericUpDown hours;
        private NumericUpDown minutes;
        private AxiomButton buttonOk;
        private AxiomButton buttonCancel;

        public TotalLockTimeSelectForm()
        {
            InitializeComponent();
            Region = FBLimiterShared.Source.Shared.GetRegion(Properties.Resources.LoginDialogBackground, Color.FromArgb(0, 255, 0));
        }

        /// <summary>The duration shown, in seconds.</summary>
        public int Duration
        {
            // For example, 2 hours and 30 minutes give 2*3600 + 30*60 = 9000 seconds; the largest
            // value, 168 h 59 min, gives 608340.
            get { return (int)(hours.Value * 3600 + minutes.Value * 60); }
            // Seconds under a minute are dropped and hours are capped at 168. For example, 90
            // shows 0 h 1 min, and 700000 shows 168 h with 26 min left from the remainder. value
            // must not be negative, because NumericUpDown rejects a value below Minimum with
            // ArgumentOutOfRangeException.
            set
            {
                hours.Value = Math.Min(hours.Maximum, value / 3600);
                minutes.Value = value % 3600 / 60;
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            blockedTime = Duration;
        }

        private NumericUpDown AddNumber(int x, int maximum, string unit)
        {
            NumericUpDown number = new NumericUpDown();
            number.Location = new Point(x, 56);
            number.Maximum = maximum;
            number.Size = new Size(50, 20);
            Label label = new Label();
            label.AutoSize = true;
            label.BackColor = Color.Transparent;
            label.ForeColor = Color.White;
            label.Location = new Point(x + 54, 58);
            label.Text = unit;
            Controls.Add(number);
            Controls.Add(label);
            return number;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            question1 = new Label();
            question1.BackColor = Color.Transparent;
            question1.ForeColor = Color.White;
            question1.Location = new Point(12, 10);
            question1.Size = new Size(370, 18);
            question1.Text = Strings.TotalLockQuestion1;
            question2 = new Label();
            question2.BackColor = Color.Transparent;
            question2.ForeColor = Color.Yellow;
            question2.Location = new Point(12, 30);
            question2.Size = new Size(370, 18);
            question2.Text = Strings.TotalLockQuestion2;
            Controls.Add(question1);
            Controls.Add(question2);
            hours = AddNumber(12, 168, "hours");
            minutes = AddNumber(120, 59, "minutes");
            minutes.Value = 30;
            buttonOk = new AxiomButton();
            buttonOk.DialogResult = DialogResult.OK;
            buttonOk.Font = new Font("Arial", 10f);
            buttonOk.Location = new Point(226, 84);
            buttonOk.Size = new Size(75, 23);
            buttonOk.Text = "OK";
            buttonOk.Click += buttonOk_Click;
            buttonCancel = new AxiomButton();
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Font = new Font("Arial", 10f);
            buttonCancel.Location = new Point(307, 84);
            buttonCancel.Size = new Size(75, 23);
            buttonCancel.Text = "Cancel";
            Controls.Add(buttonOk);
            Controls.Add(buttonCancel);
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            AutoScaleMode = AutoScaleMode.None;
            BackgroundImage = Properties.Resources.LoginDialogBackground;
            ClientSize = new Size(394, 112);
            FormBorderStyle = FormBorderStyle.None;
            Icon = Properties.Resources.fblimiter;
            Name = "TotalLockTimeSelectForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = Strings.TotalLockTitle;
            TransparencyKey = Color.Lime;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
