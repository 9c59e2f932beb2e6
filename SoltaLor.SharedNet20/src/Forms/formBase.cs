/*
 * Base form that stores its location between openings, under a key equal to its Name; sizable
 * forms also store their size and window state. It also opens a help topic when help is requested.
 * Load reads the stored FormSettings or creates new ones, and FormClosing writes current values
 * back. Saving therefore happens only when Load ran with AutoLoadSettings true. KeyPreview lets
 * derived forms see keys before their controls.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using SoltaLor.SharedNet20;

namespace SoltaLor.SharedNet20.Forms
{
    public class formBase : Form 
    {
        private const bool DEFAULT_AUTO_LOAD_SETTINGS = true;
        private const string DEFAULT_HELP_TOPIC = "";

        private bool autoLoadSettings = DEFAULT_AUTO_LOAD_SETTINGS;
        private string helpTopic = DEFAULT_HELP_TOPIC;

        private System.ComponentModel.IContainer components = null;
        private FormSettings formSettings;
        private IButtonControl helpButton;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // formBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(632, 446);
            this.KeyPreview = true;
            this.Name = "formBase";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SoltaLor";
            this.Load +=new EventHandler(formBase_Load);
            this.FormClosing +=new FormClosingEventHandler(formBase_FormClosing);
            this.HelpRequested += new HelpEventHandler(formBase_HelpRequested);
            this.ResumeLayout(false);
        }

        public formBase()
        {
            InitializeComponent();
        }

        [Category("SoltaLor"), Description("Controls whether the form will auto-load previously saved settings (position, size and state) every time it is opened."), DefaultValue(true)]
        public bool AutoLoadSettings
        {
            get { return autoLoadSettings; }
            set { autoLoadSettings = value; }
        }

        [Category("SoltaLor"), Description("Controls whether the form will auto-load previously saved settings (position, size and state) every time it is opened."), DefaultValue(true)]
        public string HelpTopic
        {
            get { return helpTopic; }
            set { helpTopic = value; }
        }

        [Category("SoltaLor"), Description("Assign a button which will invoke assigned help topic when clicked."), DefaultValue(null)]
        public IButtonControl DefaultHelpButton
        {
            get { return helpButton; }
            set {
                // The handler is removed from the old button before the new one is stored, so only
                // one button stays wired. An IButtonControl that is not a Button is kept but not
                // wired.
                if (helpButton != null)
                {
                    if ((helpButton as Button) != null)
                    {
                        ((Button)helpButton).Click -= new EventHandler(helpButton_Click);
                    }
                }

                helpButton = value;
                if (helpButton != null)
                {
                    if ((helpButton as Button) != null)
                    {
                        ((Button)helpButton).Click += new EventHandler(helpButton_Click);
                    }
                }
            }
        }

        public void InvokeHelp()
        {
            // Goes through OnHelpRequested, so the help button, F1 and code calls all reach
            // formBase_HelpRequested.
            OnHelpRequested(new HelpEventArgs(MousePosition));
        }

        private void helpButton_Click(object sender, EventArgs e)
        {
            InvokeHelp();
        }

        private void formBase_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Handled is set only when ProductHelp reports that the topic opened.
            if (ProductHelp.OpenHelpTopic(this, helpTopic))
            {
                if (hlpevent != null)
                {
                    hlpevent.Handled = true;
                }
            }
        }

        private void formBase_Load(object sender, EventArgs e)
        {
            if (!AutoLoadSettings)
            {
                return;
            }

            // When GetSetting returns null, fresh settings are made under this Name so that
            // closing can still save them.
            formSettings = FormSettings.GetSetting(this.Name);
            if (formSettings != null)
            {
                this.Location = formSettings.Location;
                // Fixed borders keep their designed size, so only the location is restored for
                // them.
                if (this.FormBorderStyle == FormBorderStyle.Sizable || this.FormBorderStyle == FormBorderStyle.SizableToolWindow)
                {
                    this.Size = formSettings.Size;
                    this.WindowState = formSettings.WindowState;
                }
            }
            else
            {
                formSettings = new FormSettings(this.Name);
            }
        }

        private void formBase_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Null when AutoLoadSettings was false at load, so nothing is saved.
            if (this.formSettings == null)
            {
                return;
            }

            if (this.FormBorderStyle == FormBorderStyle.Sizable || this.FormBorderStyle == FormBorderStyle.SizableToolWindow)
            {
                this.formSettings.WindowState = this.WindowState;
                // Size is saved only in the Normal state, so a maximized form keeps its last
                // normal size.
                if (this.formSettings.WindowState == FormWindowState.Normal)
                {
                    this.formSettings.Size = this.Size;
                }
            }

            // For fixed borders WindowState is not refreshed above, so this check uses the state
            // already held in the settings.
            if (this.formSettings.WindowState == FormWindowState.Normal)
            {
                this.formSettings.Location = this.Location;
            }

            // A minimized form is stored as Normal so it does not reopen minimized.
            if(this.formSettings.WindowState == FormWindowState.Minimized) 
            {
                this.formSettings.WindowState = FormWindowState.Normal;
            }

            FormSettings.SaveSetting(this.formSettings);
        }


    }
}
