/*
 * Shows a borderless, topmost window that stays off the taskbar, with a fixed title above a status
 * line; start-up code changes that status through LoadingText.
 */
using System.Drawing;
using System.Windows.Forms;

namespace FBLimiter
{
    /// <summary>The window shown while the program starts, with what it is doing.</summary>
    public class SplashForm : Form
    {
        private Label titleLabel;
        private Label loadingLabel;

        public SplashForm()
        {
            titleLabel = new Label();
            loadingLabel = new Label();
            SuspendLayout();
            titleLabel.BackColor = Color.Transparent;
            // GraphicsUnit.Pixel keeps the title at 20 pixels whatever the screen's DPI, which
            // matches AutoScaleMode None below.
            titleLabel.Font = new Font("Tahoma", 20f, FontStyle.Bold, GraphicsUnit.Pixel);
            titleLabel.ForeColor = Color.White;
            titleLabel.Location = new Point(12, 20);
            titleLabel.Size = new Size(370, 30);
            titleLabel.Text = "FBLimiter";
            loadingLabel.BackColor = Color.Transparent;
            loadingLabel.ForeColor = Color.White;
            loadingLabel.Location = new Point(14, 70);
            loadingLabel.Size = new Size(370, 20);
            loadingLabel.Text = "Loading";
            AutoScaleMode = AutoScaleMode.None;
            BackgroundImage = Properties.Resources.LoginDialogBackground;
            ClientSize = new Size(394, 112);
            Controls.Add(titleLabel);
            Controls.Add(loadingLabel);
            FormBorderStyle = FormBorderStyle.None;
            Icon = Properties.Resources.fblimiter;
            Name = "SplashForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "FBLimiter";
            TopMost = true;
            ResumeLayout(false);
        }

        public string LoadingText
        {
            get { return loadingLabel.Text; }
            set
            {
                loadingLabel.Text = value;
                // Refresh repaints at once, so each new text appears even while the caller keeps
                // the UI thread busy with start-up work and paint messages are not being handled.
                Refresh();
            }
        }
    }
}
