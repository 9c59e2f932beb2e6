namespace SoltaLor.SharedNet20.Forms
{
    partial class formAbout
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formAbout));
            this.pbxLogo = new System.Windows.Forms.PictureBox();
            this.pnlContents = new System.Windows.Forms.Panel();
            this.pnlCopyrightDetails = new System.Windows.Forms.Panel();
            this.gbxCopyrightNotice = new System.Windows.Forms.GroupBox();
            this.txtCopyright = new System.Windows.Forms.TextBox();
            this.pnlDetails = new System.Windows.Forms.Panel();
            this.gbxDetails = new System.Windows.Forms.GroupBox();
            this.txtDetails = new System.Windows.Forms.TextBox();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this.gbxContactInformation = new System.Windows.Forms.GroupBox();
            this.lblCompanyWebsite = new System.Windows.Forms.Label();
            this.lblSupport = new System.Windows.Forms.Label();
            this.lblProductDetails = new System.Windows.Forms.Label();
            this.lnkSupport = new System.Windows.Forms.LinkLabel();
            this.lnkProductDetails = new System.Windows.Forms.LinkLabel();
            this.lnkCompanyWebsite = new System.Windows.Forms.LinkLabel();
            this.lblCopyright = new System.Windows.Forms.Label();
            this.lblApplicationVersion = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbxLogo)).BeginInit();
            this.pnlContents.SuspendLayout();
            this.pnlCopyrightDetails.SuspendLayout();
            this.gbxCopyrightNotice.SuspendLayout();
            this.pnlDetails.SuspendLayout();
            this.gbxDetails.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.gbxContactInformation.SuspendLayout();
            this.SuspendLayout();
            // 
            // pbxLogo
            // 
            this.pbxLogo.Dock = System.Windows.Forms.DockStyle.Left;
            this.pbxLogo.Location = new System.Drawing.Point(0, 0);
            this.pbxLogo.Name = "pbxLogo";
            this.pbxLogo.Size = new System.Drawing.Size(160, 300);
            this.pbxLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbxLogo.TabIndex = 0;
            this.pbxLogo.TabStop = false;
            // 
            // pnlContents
            // 
            this.pnlContents.Controls.Add(this.pnlCopyrightDetails);
            this.pnlContents.Controls.Add(this.pnlButtons);
            this.pnlContents.Controls.Add(this.gbxContactInformation);
            this.pnlContents.Controls.Add(this.lblCopyright);
            this.pnlContents.Controls.Add(this.lblApplicationVersion);
            this.pnlContents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContents.Location = new System.Drawing.Point(160, 0);
            this.pnlContents.Name = "pnlContents";
            this.pnlContents.Padding = new System.Windows.Forms.Padding(12, 12, 12, 8);
            this.pnlContents.Size = new System.Drawing.Size(574, 300);
            this.pnlContents.TabIndex = 0;
            // 
            // pnlCopyrightDetails
            // 
            this.pnlCopyrightDetails.Controls.Add(this.gbxCopyrightNotice);
            this.pnlCopyrightDetails.Controls.Add(this.pnlDetails);
            this.pnlCopyrightDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCopyrightDetails.Location = new System.Drawing.Point(12, 148);
            this.pnlCopyrightDetails.Name = "pnlCopyrightDetails";
            this.pnlCopyrightDetails.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.pnlCopyrightDetails.Size = new System.Drawing.Size(550, 116);
            this.pnlCopyrightDetails.TabIndex = 3;
            // 
            // gbxCopyrightNotice
            // 
            this.gbxCopyrightNotice.Controls.Add(this.txtCopyright);
            this.gbxCopyrightNotice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxCopyrightNotice.Location = new System.Drawing.Point(0, 4);
            this.gbxCopyrightNotice.Name = "gbxCopyrightNotice";
            this.gbxCopyrightNotice.Padding = new System.Windows.Forms.Padding(6, 5, 3, 3);
            this.gbxCopyrightNotice.Size = new System.Drawing.Size(260, 112);
            this.gbxCopyrightNotice.TabIndex = 0;
            this.gbxCopyrightNotice.TabStop = false;
            this.gbxCopyrightNotice.Text = "Copyright Notice";
            // 
            // txtCopyright
            // 
            this.txtCopyright.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCopyright.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtCopyright.Location = new System.Drawing.Point(6, 18);
            this.txtCopyright.Multiline = true;
            this.txtCopyright.Name = "txtCopyright";
            this.txtCopyright.ReadOnly = true;
            this.txtCopyright.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtCopyright.Size = new System.Drawing.Size(251, 91);
            this.txtCopyright.TabIndex = 0;
            this.txtCopyright.Text = resources.GetString("txtCopyright.Text");
            // 
            // pnlDetails
            // 
            this.pnlDetails.Controls.Add(this.gbxDetails);
            this.pnlDetails.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlDetails.Location = new System.Drawing.Point(260, 4);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.pnlDetails.Size = new System.Drawing.Size(290, 112);
            this.pnlDetails.TabIndex = 1;
            this.pnlDetails.Visible = false;
            // 
            // gbxDetails
            // 
            this.gbxDetails.Controls.Add(this.txtDetails);
            this.gbxDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxDetails.Location = new System.Drawing.Point(6, 0);
            this.gbxDetails.Name = "gbxDetails";
            this.gbxDetails.Padding = new System.Windows.Forms.Padding(6, 5, 3, 3);
            this.gbxDetails.Size = new System.Drawing.Size(284, 112);
            this.gbxDetails.TabIndex = 0;
            this.gbxDetails.TabStop = false;
            this.gbxDetails.Text = "Details";
            // 
            // txtDetails
            // 
            this.txtDetails.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDetails.Location = new System.Drawing.Point(6, 18);
            this.txtDetails.Multiline = true;
            this.txtDetails.Name = "txtDetails";
            this.txtDetails.ReadOnly = true;
            this.txtDetails.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDetails.Size = new System.Drawing.Size(275, 91);
            this.txtDetails.TabIndex = 0;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnClose);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(12, 264);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(550, 28);
            this.pnlButtons.TabIndex = 4;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(475, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // gbxContactInformation
            // 
            this.gbxContactInformation.Controls.Add(this.lblCompanyWebsite);
            this.gbxContactInformation.Controls.Add(this.lblSupport);
            this.gbxContactInformation.Controls.Add(this.lblProductDetails);
            this.gbxContactInformation.Controls.Add(this.lnkSupport);
            this.gbxContactInformation.Controls.Add(this.lnkProductDetails);
            this.gbxContactInformation.Controls.Add(this.lnkCompanyWebsite);
            this.gbxContactInformation.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbxContactInformation.Location = new System.Drawing.Point(12, 60);
            this.gbxContactInformation.Name = "gbxContactInformation";
            this.gbxContactInformation.Size = new System.Drawing.Size(550, 88);
            this.gbxContactInformation.TabIndex = 2;
            this.gbxContactInformation.TabStop = false;
            this.gbxContactInformation.Text = "Contact Information";
            // 
            // lblCompanyWebsite
            // 
            this.lblCompanyWebsite.AutoSize = true;
            this.lblCompanyWebsite.Location = new System.Drawing.Point(6, 18);
            this.lblCompanyWebsite.Name = "lblCompanyWebsite";
            this.lblCompanyWebsite.Size = new System.Drawing.Size(96, 13);
            this.lblCompanyWebsite.TabIndex = 0;
            this.lblCompanyWebsite.Text = "Company Website:";
            // 
            // lblSupport
            // 
            this.lblSupport.AutoSize = true;
            this.lblSupport.Location = new System.Drawing.Point(6, 62);
            this.lblSupport.Name = "lblSupport";
            this.lblSupport.Size = new System.Drawing.Size(47, 13);
            this.lblSupport.TabIndex = 4;
            this.lblSupport.Text = "Support:";
            // 
            // lblProductDetails
            // 
            this.lblProductDetails.AutoSize = true;
            this.lblProductDetails.Location = new System.Drawing.Point(6, 40);
            this.lblProductDetails.Name = "lblProductDetails";
            this.lblProductDetails.Size = new System.Drawing.Size(102, 13);
            this.lblProductDetails.TabIndex = 2;
            this.lblProductDetails.Text = "Product Information:";
            // 
            // lnkSupport
            // 
            this.lnkSupport.AutoSize = true;
            this.lnkSupport.Location = new System.Drawing.Point(114, 62);
            this.lnkSupport.Name = "lnkSupport";
            this.lnkSupport.Size = new System.Drawing.Size(187, 13);
            this.lnkSupport.TabIndex = 5;
            this.lnkSupport.TabStop = true;
            this.lnkSupport.Text = "http://www.soltalor.com/support";
            this.lnkSupport.Click += new System.EventHandler(this.Link_Click);
            // 
            // lnkProductDetails
            // 
            this.lnkProductDetails.AutoSize = true;
            this.lnkProductDetails.Location = new System.Drawing.Point(114, 40);
            this.lnkProductDetails.Name = "lnkProductDetails";
            this.lnkProductDetails.Size = new System.Drawing.Size(193, 13);
            this.lnkProductDetails.TabIndex = 3;
            this.lnkProductDetails.TabStop = true;
            this.lnkProductDetails.Text = "http://www.soltalor.com/products";
            this.lnkProductDetails.Click += new System.EventHandler(this.Link_Click);
            // 
            // lnkCompanyWebsite
            // 
            this.lnkCompanyWebsite.AutoSize = true;
            this.lnkCompanyWebsite.Location = new System.Drawing.Point(114, 18);
            this.lnkCompanyWebsite.Name = "lnkCompanyWebsite";
            this.lnkCompanyWebsite.Size = new System.Drawing.Size(147, 13);
            this.lnkCompanyWebsite.TabIndex = 1;
            this.lnkCompanyWebsite.TabStop = true;
            this.lnkCompanyWebsite.Text = "http://www.soltalor.com";
            this.lnkCompanyWebsite.Click += new System.EventHandler(this.Link_Click);
            // 
            // lblCopyright
            // 
            this.lblCopyright.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblCopyright.Location = new System.Drawing.Point(12, 36);
            this.lblCopyright.Name = "lblCopyright";
            this.lblCopyright.Size = new System.Drawing.Size(550, 24);
            this.lblCopyright.TabIndex = 1;
            this.lblCopyright.Text = "Copyright";
            // 
            // lblApplicationVersion
            // 
            this.lblApplicationVersion.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblApplicationVersion.Location = new System.Drawing.Point(12, 12);
            this.lblApplicationVersion.Name = "lblApplicationVersion";
            this.lblApplicationVersion.Size = new System.Drawing.Size(550, 24);
            this.lblApplicationVersion.TabIndex = 0;
            this.lblApplicationVersion.Text = "Application Version";
            // 
            // formAbout
            // 
            this.AcceptButton = this.btnClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(734, 300);
            this.Controls.Add(this.pnlContents);
            this.Controls.Add(this.pbxLogo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "formAbout";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "About...";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.formAbout_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.pbxLogo)).EndInit();
            this.pnlContents.ResumeLayout(false);
            this.pnlCopyrightDetails.ResumeLayout(false);
            this.gbxCopyrightNotice.ResumeLayout(false);
            this.gbxCopyrightNotice.PerformLayout();
            this.pnlDetails.ResumeLayout(false);
            this.gbxDetails.ResumeLayout(false);
            this.gbxDetails.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.gbxContactInformation.ResumeLayout(false);
            this.gbxContactInformation.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox pbxLogo;
        private System.Windows.Forms.Panel pnlContents;
        private System.Windows.Forms.Label lblApplicationVersion;
        private System.Windows.Forms.Label lblCopyright;
        private System.Windows.Forms.LinkLabel lnkCompanyWebsite;
        private System.Windows.Forms.GroupBox gbxContactInformation;
        private System.Windows.Forms.Label lblProductDetails;
        private System.Windows.Forms.Label lblCompanyWebsite;
        private System.Windows.Forms.Label lblSupport;
        private System.Windows.Forms.LinkLabel lnkSupport;
        private System.Windows.Forms.LinkLabel lnkProductDetails;
        private System.Windows.Forms.Panel pnlCopyrightDetails;
        private System.Windows.Forms.GroupBox gbxCopyrightNotice;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.GroupBox gbxDetails;
        private System.Windows.Forms.Panel pnlDetails;
        private System.Windows.Forms.TextBox txtCopyright;
        private System.Windows.Forms.TextBox txtDetails;
    }
}
