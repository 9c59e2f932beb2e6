namespace FBLimiter
{
    partial class MainApplicationForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            DorneBex.AxiomButtonBarRenderer axiomButtonBarRenderer1 = new DorneBex.AxiomButtonBarRenderer();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainApplicationForm));
            DorneBex.AxiomTimeSelectorItemRenderer axiomTimeSelectorItemRenderer1 = new DorneBex.AxiomTimeSelectorItemRenderer();
            DorneBex.AxiomScrollBarRenderer axiomScrollBarRenderer1 = new DorneBex.AxiomScrollBarRenderer();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.mainFormText = new System.Windows.Forms.Label();
            this.siteTab = new System.Windows.Forms.PictureBox();
            this.buttonCancel = new DorneBex.AxiomButton();
            this.buttonOk = new DorneBex.AxiomButton();
            this.helpGroup = new DorneBex.AxiomGroupBox();
            this.helpText = new System.Windows.Forms.Label();
            this.totalLock = new DorneBex.AxiomButton();
            this.siteLock = new DorneBex.AxiomButton();
            this.timeLock = new DorneBex.AxiomButton();
            this.buttonBar = new DorneBex.AxiomButtonBar();
            this.minimizeButton = new DorneBex.AxiomSystemButton();
            this.closeButton = new DorneBex.AxiomSystemButton();
            this.axiomTimeSelector = new DorneBex.AxiomTimeSelector();
            this.axiomContextMenuStrip1 = new DorneBex.AxiomContextMenuStrip();
            this.minimizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.restoreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.siteTabTitle = new System.Windows.Forms.Label();
            this.axiomVScroll = new DorneBex.AxiomScrollBar();
            this.lblNote = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.siteTab)).BeginInit();
            this.helpGroup.SuspendLayout();
            this.axiomContextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Location = new System.Drawing.Point(114, 8);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(565, 24);
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
            // 
            // mainFormText
            // 
            this.mainFormText.AutoSize = true;
            this.mainFormText.BackColor = System.Drawing.Color.Transparent;
            this.mainFormText.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(238)));
            this.mainFormText.ForeColor = System.Drawing.Color.White;
            this.mainFormText.Location = new System.Drawing.Point(126, 9);
            this.mainFormText.Name = "mainFormText";
            this.mainFormText.Size = new System.Drawing.Size(77, 17);
            this.mainFormText.TabIndex = 8;
            this.mainFormText.Text = "FBLimiter";
            this.mainFormText.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mainFormText_MouseDown);
            // 
            // siteTab
            // 
            this.siteTab.BackColor = System.Drawing.Color.Transparent;
            this.siteTab.Image = global::FBLimiter.Properties.Resources.FacebookTab;
            this.siteTab.Location = new System.Drawing.Point(107, 32);
            this.siteTab.Name = "siteTab";
            this.siteTab.Size = new System.Drawing.Size(668, 26);
            this.siteTab.TabIndex = 9;
            this.siteTab.TabStop = false;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Checked = false;
            this.buttonCancel.CheckedImage = null;
            this.buttonCancel.CheckedImageDisabled = null;
            this.buttonCancel.CheckedImageDown = null;
            this.buttonCancel.CheckedImageOver = null;
            this.buttonCancel.DefaultImage = null;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Font = new System.Drawing.Font("Tahoma", 10F);
            this.buttonCancel.ImageDisabled = null;
            this.buttonCancel.ImageDown = null;
            this.buttonCancel.ImageOver = null;
            this.buttonCancel.Location = new System.Drawing.Point(615, 393);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 12;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Visible = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.Checked = false;
            this.buttonOk.CheckedImage = null;
            this.buttonOk.CheckedImageDisabled = null;
            this.buttonOk.CheckedImageDown = null;
            this.buttonOk.CheckedImageOver = null;
            this.buttonOk.DefaultImage = null;
            this.buttonOk.Font = new System.Drawing.Font("Tahoma", 10F);
            this.buttonOk.ImageDisabled = null;
            this.buttonOk.ImageDown = null;
            this.buttonOk.ImageOver = null;
            this.buttonOk.Location = new System.Drawing.Point(534, 393);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 11;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Visible = false;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // helpGroup
            // 
            this.helpGroup.BackColor = System.Drawing.Color.Transparent;
            this.helpGroup.Controls.Add(this.helpText);
            this.helpGroup.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.helpGroup.Location = new System.Drawing.Point(165, 274);
            this.helpGroup.Name = "helpGroup";
            this.helpGroup.Size = new System.Drawing.Size(555, 142);
            this.helpGroup.TabIndex = 6;
            this.helpGroup.TabStop = false;
            this.helpGroup.Text = "Help";
            // 
            // helpText
            // 
            this.helpText.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(238)));
            this.helpText.ForeColor = System.Drawing.Color.White;
            this.helpText.Location = new System.Drawing.Point(24, 36);
            this.helpText.Name = "helpText";
            this.helpText.Size = new System.Drawing.Size(501, 92);
            this.helpText.TabIndex = 0;
            // 
            // totalLock
            // 
            this.totalLock.Checked = false;
            this.totalLock.CheckedImage = global::FBLimiter.Properties.Resources.TotalLockChecked;
            this.totalLock.CheckedImageDisabled = global::FBLimiter.Properties.Resources.TotalLockChecked;
            this.totalLock.CheckedImageDown = global::FBLimiter.Properties.Resources.TotalLockCheckedDown;
            this.totalLock.CheckedImageOver = global::FBLimiter.Properties.Resources.TotalLockCheckedOver;
            this.totalLock.DefaultImage = global::FBLimiter.Properties.Resources.TotalLock;
            this.totalLock.Font = new System.Drawing.Font("Tahoma", 10F);
            this.totalLock.Image = global::FBLimiter.Properties.Resources.TotalLock;
            this.totalLock.ImageDisabled = global::FBLimiter.Properties.Resources.TotalLockDisabled;
            this.totalLock.ImageDown = global::FBLimiter.Properties.Resources.TotalLockDown;
            this.totalLock.ImageOver = global::FBLimiter.Properties.Resources.TotalLockOver;
            this.totalLock.Location = new System.Drawing.Point(566, 77);
            this.totalLock.Name = "totalLock";
            this.totalLock.Size = new System.Drawing.Size(154, 154);
            this.totalLock.TabIndex = 5;
            this.totalLock.Text = "Total Lock";
            this.totalLock.UseVisualStyleBackColor = true;
            this.totalLock.Click += new System.EventHandler(this.totalLock_Click);
            this.totalLock.MouseEnter += new System.EventHandler(this.totalLock_MouseEnter);
            // 
            // siteLock
            // 
            this.siteLock.Checked = false;
            this.siteLock.CheckedImage = global::FBLimiter.Properties.Resources.LockButtonLocked;
            this.siteLock.CheckedImageDisabled = global::FBLimiter.Properties.Resources.LockButtonLockedDisabled;
            this.siteLock.CheckedImageDown = global::FBLimiter.Properties.Resources.LockButtonLockedDown;
            this.siteLock.CheckedImageOver = global::FBLimiter.Properties.Resources.LockButtonLockedOver;
            this.siteLock.DefaultImage = global::FBLimiter.Properties.Resources.LockButton;
            this.siteLock.Font = new System.Drawing.Font("Tahoma", 10F);
            this.siteLock.Image = global::FBLimiter.Properties.Resources.LockButton;
            this.siteLock.ImageDisabled = global::FBLimiter.Properties.Resources.LockButtonDisabled;
            this.siteLock.ImageDown = global::FBLimiter.Properties.Resources.LockButtonDown;
            this.siteLock.ImageOver = global::FBLimiter.Properties.Resources.LockButtonOver;
            this.siteLock.Location = new System.Drawing.Point(165, 77);
            this.siteLock.Name = "siteLock";
            this.siteLock.Size = new System.Drawing.Size(154, 154);
            this.siteLock.TabIndex = 4;
            this.siteLock.Text = "Site Lock";
            this.siteLock.UseVisualStyleBackColor = true;
            this.siteLock.Click += new System.EventHandler(this.siteLock_Click);
            this.siteLock.MouseEnter += new System.EventHandler(this.siteLock_MouseEnter);
            // 
            // timeLock
            // 
            this.timeLock.Checked = false;
            this.timeLock.CheckedImage = global::FBLimiter.Properties.Resources.TimeLock;
            this.timeLock.CheckedImageDisabled = global::FBLimiter.Properties.Resources.TimeLockDisabled;
            this.timeLock.CheckedImageDown = global::FBLimiter.Properties.Resources.TimeLockDown;
            this.timeLock.CheckedImageOver = global::FBLimiter.Properties.Resources.TimeLockOver;
            this.timeLock.DefaultImage = global::FBLimiter.Properties.Resources.TimeLock;
            this.timeLock.Font = new System.Drawing.Font("Tahoma", 10F);
            this.timeLock.Image = global::FBLimiter.Properties.Resources.TimeLock;
            this.timeLock.ImageDisabled = global::FBLimiter.Properties.Resources.TimeLockDisabled;
            this.timeLock.ImageDown = global::FBLimiter.Properties.Resources.TimeLockDown;
            this.timeLock.ImageOver = global::FBLimiter.Properties.Resources.TimeLockOver;
            this.timeLock.Location = new System.Drawing.Point(362, 77);
            this.timeLock.Name = "timeLock";
            this.timeLock.Size = new System.Drawing.Size(154, 154);
            this.timeLock.TabIndex = 3;
            this.timeLock.Text = "Time Lock";
            this.timeLock.UseVisualStyleBackColor = true;
            this.timeLock.Click += new System.EventHandler(this.timeLock_Click);
            this.timeLock.MouseEnter += new System.EventHandler(this.timeLock_MouseEnter);
            // 
            // buttonBar
            // 
            this.buttonBar.ButtonHeight = 60;
            this.buttonBar.ButtonPadding = new System.Windows.Forms.Padding(6, 0, 6, 2);
            this.buttonBar.IsSelected = false;
            this.buttonBar.Location = new System.Drawing.Point(7, 4);
            this.buttonBar.Name = "buttonBar";
            this.buttonBar.NeedRedraw = false;
            this.buttonBar.Renderer = axiomButtonBarRenderer1;
            this.buttonBar.ScrollSpeed = DorneBex.AxiomButtonBar.Speed.Normal;
            this.buttonBar.Size = new System.Drawing.Size(78, 342);
            this.buttonBar.TabIndex = 2;
            this.buttonBar.Text = "axiomButtonBar1";
            this.buttonBar.MouseEnter += new System.EventHandler(this.buttonBar_MouseEnter);
            // 
            // minimizeButton
            // 
            this.minimizeButton.Location = new System.Drawing.Point(691, 14);
            this.minimizeButton.Name = "minimizeButton";
            this.minimizeButton.Size = new System.Drawing.Size(31, 15);
            this.minimizeButton.SystemButtonType = DorneBex.AxiomSystemButton.SystemButtonTypeEnum.Minimize;
            this.minimizeButton.TabIndex = 1;
            this.minimizeButton.Text = "axiomSystemButton2";
            this.minimizeButton.UseVisualStyleBackColor = true;
            // 
            // closeButton
            // 
            this.closeButton.Location = new System.Drawing.Point(728, 14);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(31, 15);
            this.closeButton.SystemButtonType = DorneBex.AxiomSystemButton.SystemButtonTypeEnum.Close;
            this.closeButton.TabIndex = 0;
            this.closeButton.Text = "axiomSystemButton1";
            this.closeButton.UseVisualStyleBackColor = true;
            // 
            // axiomTimeSelector
            // 
            this.axiomTimeSelector.AxiomVScroll = null;
            this.axiomTimeSelector.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("axiomTimeSelector.BackgroundImage")));
            this.axiomTimeSelector.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.axiomTimeSelector.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.axiomTimeSelector.Location = new System.Drawing.Point(195, 64);
            this.axiomTimeSelector.Name = "axiomTimeSelector";
            this.axiomTimeSelector.Renderer = axiomTimeSelectorItemRenderer1;
            this.axiomTimeSelector.Size = new System.Drawing.Size(495, 323);
            this.axiomTimeSelector.TabIndex = 10;
            this.axiomTimeSelector.Text = "axiomTimeSelector1";
            this.axiomTimeSelector.Visible = false;
            // 
            // axiomContextMenuStrip1
            // 
            this.axiomContextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.minimizeToolStripMenuItem,
            this.restoreToolStripMenuItem,
            this.toolStripMenuItem1,
            this.closeToolStripMenuItem});
            this.axiomContextMenuStrip1.Name = "axiomContextMenuStrip1";
            this.axiomContextMenuStrip1.Size = new System.Drawing.Size(124, 76);
            // 
            // minimizeToolStripMenuItem
            // 
            this.minimizeToolStripMenuItem.Name = "minimizeToolStripMenuItem";
            this.minimizeToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.minimizeToolStripMenuItem.Text = "Minimize";
            // 
            // restoreToolStripMenuItem
            // 
            this.restoreToolStripMenuItem.Name = "restoreToolStripMenuItem";
            this.restoreToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.restoreToolStripMenuItem.Text = "Restore";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(120, 6);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.closeToolStripMenuItem.Text = "Close";
            // 
            // siteTabTitle
            // 
            this.siteTabTitle.AutoSize = true;
            this.siteTabTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(90)))), ((int)(((byte)(153)))));
            this.siteTabTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(238)));
            this.siteTabTitle.ForeColor = System.Drawing.Color.White;
            this.siteTabTitle.Location = new System.Drawing.Point(197, 37);
            this.siteTabTitle.Name = "siteTabTitle";
            this.siteTabTitle.Size = new System.Drawing.Size(0, 17);
            this.siteTabTitle.TabIndex = 13;
            this.siteTabTitle.UseCompatibleTextRendering = true;
            // 
            // axiomVScroll
            // 
            this.axiomVScroll.BigChange = 10;
            this.axiomVScroll.ButtonDownMouseDown = false;
            this.axiomVScroll.ButtonDownMouseOver = false;
            this.axiomVScroll.ButtonUpMouseDown = false;
            this.axiomVScroll.ButtonUpMouseOver = false;
            this.axiomVScroll.Disabled = false;
            this.axiomVScroll.Location = new System.Drawing.Point(667, 68);
            this.axiomVScroll.Maximum = 100;
            this.axiomVScroll.Minimum = 0;
            this.axiomVScroll.Name = "axiomVScroll";
            this.axiomVScroll.Renderer = axiomScrollBarRenderer1;
            this.axiomVScroll.Size = new System.Drawing.Size(20, 316);
            this.axiomVScroll.SmallChange = 1;
            this.axiomVScroll.TabIndex = 14;
            this.axiomVScroll.Text = "axiomScrollBar1";
            this.axiomVScroll.TumbMouseOver = false;
            this.axiomVScroll.Value = 0;
            this.axiomVScroll.Visible = false;
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.BackColor = System.Drawing.Color.Transparent;
            this.lblNote.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblNote.ForeColor = System.Drawing.Color.Yellow;
            this.lblNote.Location = new System.Drawing.Point(169, 229);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(516, 36);
            this.lblNote.TabIndex = 15;
            this.lblNote.Text = resources.GetString("lblNote.Text");
            this.lblNote.Visible = false;
            // 
            // MainApplicationForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Lime;
            this.BackgroundImage = global::FBLimiter.Properties.Resources.MainDialogBackground;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(777, 448);
            this.Controls.Add(this.lblNote);
            this.Controls.Add(this.axiomVScroll);
            this.Controls.Add(this.siteTabTitle);
            this.Controls.Add(this.totalLock);
            this.Controls.Add(this.siteLock);
            this.Controls.Add(this.timeLock);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonBar);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.minimizeButton);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.mainFormText);
            this.Controls.Add(this.helpGroup);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.siteTab);
            this.Controls.Add(this.axiomTimeSelector);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainApplicationForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FBLimiter";
            this.TransparencyKey = System.Drawing.Color.Lime;
            this.Load += new System.EventHandler(this.Form1_Load);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form1_MouseMove);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.siteTab)).EndInit();
            this.helpGroup.ResumeLayout(false);
            this.axiomContextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DorneBex.AxiomSystemButton closeButton;
        private DorneBex.AxiomSystemButton minimizeButton;
        private DorneBex.AxiomButtonBar buttonBar;
        private DorneBex.AxiomButton timeLock;
        private DorneBex.AxiomButton siteLock;
        private DorneBex.AxiomButton totalLock;
        private DorneBex.AxiomGroupBox helpGroup;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label helpText;
        private System.Windows.Forms.Label mainFormText;
        private System.Windows.Forms.PictureBox siteTab;
        private DorneBex.AxiomTimeSelector axiomTimeSelector;
        private DorneBex.AxiomButton buttonOk;
        private DorneBex.AxiomButton buttonCancel;
        private DorneBex.AxiomContextMenuStrip axiomContextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem minimizeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem restoreToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.Label siteTabTitle;
        private DorneBex.AxiomScrollBar axiomVScroll;
        private System.Windows.Forms.Label lblNote;
    }
}
