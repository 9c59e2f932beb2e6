using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using SoltaLor.SharedNet20;
using SoltaLor.SharedNet20.Properties;

namespace SoltaLor.SharedNet20.Forms
{
    public partial class formAbout : formBase
    {
        public formAbout(Image logo)
        {
            InitializeComponent();

            this.Text = String.Format("About {0}", Application.ProductName);
            pbxLogo.Image = logo;
            lblApplicationVersion.Text = String.Format("{0} Version {1}", Application.ProductName, Application.ProductVersion);

            // GetExecutingAssembly returns the assembly holding this form's code, not necessarily
            // the calling application; AppCopyright can replace the text.
            AssemblyCopyrightAttribute ascs = (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyCopyrightAttribute));
            lblCopyright.Text = ascs.Copyright;

            UpdateSize();
        }

        private void UpdateSize()
        {
            // The width is 550 without details and 740 with details, so the hidden details panel
            // takes no room.
            if ((string.IsNullOrEmpty(Details)))
            {
                this.Width = 550;
            }
            else
            {
                this.Width = 740;
            }
        }

        /// <summary>The version shown, for an application that gives its own.</summary>
        public string AppVersion
        {
            set { lblApplicationVersion.Text = String.Format("{0} Version {1}", Application.ProductName, value); }
        }

        /// <summary>The copyright shown, for an application that gives its own.</summary>
        public string AppCopyright
        {
            set { lblCopyright.Text = value; }
        }

        public string LinkCompany
        {
            get
            {
                return lnkCompanyWebsite.Text;
            }
            set
            {
                lnkCompanyWebsite.Text = value;
            }
        }

        public string LinkProduct
        {
            get
            {
                return lnkProductDetails.Text;
            }
            set
            {
                lnkProductDetails.Text = value;
            }
        }

        public string LinkSupport
        {
            get
            {
                return lnkSupport.Text;
            }
            set
            {
                lnkSupport.Text = value;
            }
        }

        public string Details
        {
            get { return txtDetails.Text; }
            set { 
                txtDetails.Text = value;
                // Null or empty text hides the panel, and UpdateSize narrows the dialog to match.
                pnlDetails.Visible = !(string.IsNullOrEmpty(value));
                UpdateSize();
            }
        }

        private void formAbout_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    // Escape closes the dialog with Cancel. The KeyPreview set by formBase lets
                    // this run before focused controls see the key.
                    this.DialogResult = DialogResult.Cancel;
                    break;

                case Keys.Back:
                    // Ctrl+Shift+Alt+Backspace throws a three-level test exception. Data entries
                    // sit on the outer and innermost levels, so exception reporting can be
                    // exercised from a running application.
                    if (e.Shift && e.Alt && e.Control)
                    {
                        Exception ex0 = new Exception("Inner Exception Level 2");
                        ex0.Data.Add("Inner Data Key One", "Inner Value One");

                        Exception ex1 = new Exception("Inner Exception Level 1", ex0);

                        Exception ex2 = new Exception("SoltaLor Test Exception", ex1);
                        ex2.Data.Add("Data Key One", "Value One");
                        ex2.Data.Add("Data Key Two", "Value Two");

                        throw ex2;
                    }
                    break;
            }
        }

        private void Link_Click(object sender, EventArgs e)
        {
            using (new WaitNotifier(this))
            {
                // The link label's displayed text is the destination, so setting LinkCompany,
                // LinkProduct or LinkSupport also changes where a click goes. Failures are shown
                // through Dialogs.ShowException rather than thrown.
                string destination = (sender as LinkLabel).Text;
                try
                {
                    Process.Start(destination);
                }
                catch (Exception ex)
                {
                    Dialogs.ShowException(ex, string.Format(Messages.ERROR_OPENING_LINK, destination));
                }
            }
        }
    }
}
