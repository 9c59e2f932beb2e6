#pragma warning disable
namespace FBLimiter.Controls
{
    partial class DurationControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.sldAllowedUsage = new DorneBex.AxiomSlider();
            this.lblCurrentUsage = new System.Windows.Forms.Label();
            this.btnOK = new DorneBex.AxiomButton();
            this.button1 = new DorneBex.AxiomButton();
            this.SuspendLayout();
            // 
            // sldAllowedUsage
            // 
            this.sldAllowedUsage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.sldAllowedUsage.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(168)))), ((int)(((byte)(93)))));
            this.sldAllowedUsage.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            this.sldAllowedUsage.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(238)));
            this.sldAllowedUsage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.sldAllowedUsage.Location = new System.Drawing.Point(140, 72);
            this.sldAllowedUsage.Maximum = 10;
            this.sldAllowedUsage.Minimum = 0;
            this.sldAllowedUsage.Name = "sldAllowedUsage";
            this.sldAllowedUsage.ShowValueTitles = true;
            this.sldAllowedUsage.Size = new System.Drawing.Size(354, 66);
            this.sldAllowedUsage.Steps = 10;
            this.sldAllowedUsage.Style = "";
            this.sldAllowedUsage.TabIndex = 2;
            this.sldAllowedUsage.Text = "axiomTrackBar1";
            this.sldAllowedUsage.Value = 1;
            // 
            // lblCurrentUsage
            // 
            this.lblCurrentUsage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCurrentUsage.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(238)));
            this.lblCurrentUsage.ForeColor = System.Drawing.Color.White;
            this.lblCurrentUsage.Location = new System.Drawing.Point(13, 141);
            this.lblCurrentUsage.Name = "lblCurrentUsage";
            this.lblCurrentUsage.Size = new System.Drawing.Size(579, 99);
            this.lblCurrentUsage.TabIndex = 9;
            this.lblCurrentUsage.Text = "You already spent %h% hour.";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.Checked = false;
            this.btnOK.CheckedImage = null;
            this.btnOK.CheckedImageDisabled = null;
            this.btnOK.CheckedImageDown = null;
            this.btnOK.CheckedImageOver = null;
            this.btnOK.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(168)))), ((int)(((byte)(93)))));
            this.btnOK.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            this.btnOK.Color3 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnOK.DefaultImage = null;
            this.btnOK.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnOK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnOK.ImageDisabled = null;
            this.btnOK.ImageDown = null;
            this.btnOK.ImageOver = null;
            this.btnOK.Location = new System.Drawing.Point(517, 254);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Style = "";
            this.btnOK.TabIndex = 11;
            this.btnOK.Text = "OK";
            this.btnOK.Undefined = false;
            this.btnOK.UndefinedImage = null;
            this.btnOK.UndefinedImageDown = null;
            this.btnOK.UndefinedImageOver = null;
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.BackColor = System.Drawing.Color.Transparent;
            this.button1.Checked = false;
            this.button1.CheckedImage = null;
            this.button1.CheckedImageDisabled = null;
            this.button1.CheckedImageDown = null;
            this.button1.CheckedImageOver = null;
            this.button1.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(168)))), ((int)(((byte)(93)))));
            this.button1.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            this.button1.Color3 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.button1.DefaultImage = null;
            this.button1.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.button1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.button1.ImageDisabled = null;
            this.button1.ImageDown = null;
            this.button1.ImageOver = null;
            this.button1.Location = new System.Drawing.Point(436, 254);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.Style = "";
            this.button1.TabIndex = 10;
            this.button1.Text = "Cancel";
            this.button1.Undefined = false;
            this.button1.UndefinedImage = null;
            this.button1.UndefinedImageDown = null;
            this.button1.UndefinedImageOver = null;
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // DurationControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.lblCurrentUsage);
            this.Controls.Add(this.sldAllowedUsage);
            this.Name = "DurationControl";
            this.Size = new System.Drawing.Size(635, 315);
            this.ResumeLayout(false);

        }

        #endregion
        private DorneBex.AxiomSlider sldAllowedUsage;
        private System.Windows.Forms.Label lblCurrentUsage;
        private DorneBex.AxiomButton btnOK;
        private DorneBex.AxiomButton button1;
    }
}
