/*
 * Shows a narrow column of image buttons, with two category buttons at the top and four action
 * buttons anchored to the bottom, and turns each button click into a public event for the hosting
 * form. Construction builds and wires the buttons. The host then calls ControlInitialize, which
 * stores the chosen category and runs UpdateButtons. UpdateButtons marks the matching category
 * button as checked and hides purchase and activation once the shared options report the pro
 * version. A click changes no category or option here; it only raises the event, and the host must
 * react to it.
 */
namespace FBLimiter.Controls
{
    using DorneBex;
    using OptionsPersistence;
    using FBLimiter.Properties;
    using FBLimiterShared.Models;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class CategoryControl : UserControl
    {
        /// <summary>
        /// Set only by ControlInitialize; UpdateButtons compares it against Social and Music to
        /// pick the checked category button.
        /// </summary>
        private CategoryType categoryType;
        private bool applicationActivated;
        /// <summary>
        /// Released by Dispose only when it is not null.
        /// </summary>
        private IContainer components;
        private AxiomButton btnAdminSettings;
        private AxiomButton btnPurchase;
        private AxiomButton btnAbout;
        private AxiomButton btnCategoryMusic;
        private AxiomButton btnCategorySocial;
        private AxiomButton btnActivatePro;

        /// <summary>
        /// Each event is raised with this control as sender and empty event args by its matching On
        /// method, which a button Click handler calls.
        /// </summary>
        public event EventHandler FacebookClick;

        public event EventHandler YoutubeClick;

        public event EventHandler AboutClick;

        public event EventHandler PurchaseClick;

        public event EventHandler ActivateProClick;

        public event EventHandler ChangeAdminSettingsClick;

        /// <summary>
        /// Like the other raisers, this does nothing when no handler has subscribed.
        /// </summary>
        private void OnActivateProClick()
        {
            if (this.ActivateProClick != null)
            {
                this.ActivateProClick(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raised by the social button. The delegate is null when nothing has subscribed, and the
        /// click is then ignored.
        /// </summary>
        private void OnFacebookClick()
        {
            if (this.FacebookClick != null)
            {
                this.FacebookClick(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raised by the music button.
        /// </summary>
        private void OnYoutubeClick()
        {
            if (this.YoutubeClick != null)
            {
                this.YoutubeClick(this, EventArgs.Empty);
            }
        }

        private void OnAboutClick()
        {
            if (this.AboutClick != null)
            {
                this.AboutClick(this, EventArgs.Empty);
            }
        }

        private void OnPurchaseClick()
        {
            if (this.PurchaseClick != null)
            {
                this.PurchaseClick(this, EventArgs.Empty);
            }
        }

        private void OnChangeAdminSettingsClick()
        {
            if (this.ChangeAdminSettingsClick != null)
            {
                this.ChangeAdminSettingsClick(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Reads the pro flag from the shared options on each call, so the purchase and activation
        /// buttons only react to activation when this runs again, which happens only through
        /// ControlInitialize.
        /// </summary>
        private void UpdateButtons()
        {
            // Both buttons follow one rule, so they always appear or disappear together; a true
            // pro flag hides both.
            this.btnPurchase.Visible = !OptionsManager.Instance.Options.ProVersionActivated;
            this.btnActivatePro.Visible = !OptionsManager.Instance.Options.ProVersionActivated;
            // Exactly one category button shows as checked for Social or Music. Any other category
            // value leaves both unchecked.
            this.btnCategorySocial.Checked = this.categoryType == CategoryType.Social;
            // Example: with category Music, the social button gets false and the music button gets
            // true.
            this.btnCategoryMusic.Checked = this.categoryType == CategoryType.Music;
        }

        /// <summary>
        /// Call this after construction. Until then both category buttons are unchecked and
        /// purchase and activation stay visible.
        /// </summary>
        public void ControlInitialize(bool applicationActivated, CategoryType categoryType)
        {
            this.applicationActivated = applicationActivated;
            this.categoryType = categoryType;
            this.UpdateButtons();
        }

        public CategoryControl()
        {
            // Builds the buttons and hooks up their Click handlers; checked state and visibility
            // are left for ControlInitialize.
            this.InitializeComponent();
        }

        /// <summary>
        /// Each handler forwards one button to one event: social button to the social event, music
        /// button to the music event, and each action button to its own event.
        /// </summary>
        private void btnCategorySocial_Click(object sender, EventArgs e)
        {
            this.OnFacebookClick();
        }

        private void btnPurchase_Click(object sender, EventArgs e)
        {
            this.OnPurchaseClick();
        }

        private void btnAdminSettings_Click(object sender, EventArgs e)
        {
            this.OnChangeAdminSettingsClick();
        }

        private void btnAbout_Click(object sender, EventArgs e)
        {
            this.OnAboutClick();
        }

        private void btnCategoryMusic_Click(object sender, EventArgs e)
        {
            this.OnYoutubeClick();
        }

        private void btnActivatePro_Click(object sender, EventArgs e)
        {
            this.OnActivateProClick();
        }

        /// <summary>
        /// The container is disposed only on an explicit dispose; the base call then disposes the
        /// child buttons added to Controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Buttons sit at x 5 and measure 65 by 33 pixels (0x41 by 0x21) in an 81 by 249 panel. The
        /// four bottom-anchored buttons keep their distance from the bottom edge when the panel
        /// height changes, while the category buttons stay at the top.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnActivatePro = new AxiomButton();
            this.btnAdminSettings = new AxiomButton();
            this.btnPurchase = new AxiomButton();
            this.btnAbout = new AxiomButton();
            this.btnCategoryMusic = new AxiomButton();
            this.btnCategorySocial = new AxiomButton();
            this.SuspendLayout();
            this.btnActivatePro.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnActivatePro.BackColor = Color.Transparent;
            this.btnActivatePro.Checked = false;
            this.btnActivatePro.CheckedImage = null;
            this.btnActivatePro.CheckedImageDisabled = null;
            this.btnActivatePro.CheckedImageDown = null;
            this.btnActivatePro.CheckedImageOver = null;
            this.btnActivatePro.Color1 = Color.FromArgb(0x8b, 0xa8, 0x5d);
            this.btnActivatePro.Color2 = Color.FromArgb(0x2c, 0x2c, 0x2c);
            this.btnActivatePro.Color3 = Color.FromArgb(0xff, 0xff, 0xff);
            this.btnActivatePro.DefaultImage = Resources.ActivateProButton;
            this.btnActivatePro.ForeColor = Color.FromArgb(0xff, 0xff, 0xff);
            this.btnActivatePro.ImageDisabled = null;
            this.btnActivatePro.ImageDown = Resources.ActivateProButtonDown;
            this.btnActivatePro.ImageOver = Resources.ActivateProButtonOver;
            this.btnActivatePro.Location = new Point(5, 0x61);
            this.btnActivatePro.Name = "btnCustom";
            this.btnActivatePro.Size = new Size(0x41, 0x21);
            this.btnActivatePro.Style = "none";
            this.btnActivatePro.TabIndex = 10;
            this.btnActivatePro.Text = "custom";
            this.btnActivatePro.Undefined = false;
            this.btnActivatePro.UndefinedImage = null;
            this.btnActivatePro.UndefinedImageDown = null;
            this.btnActivatePro.UndefinedImageOver = null;
            this.btnActivatePro.UseVisualStyleBackColor = false;
            this.btnActivatePro.Click += new EventHandler(this.btnActivatePro_Click);
            this.btnAdminSettings.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnAdminSettings.BackColor = Color.Transparent;
            this.btnAdminSettings.Checked = false;
            this.btnAdminSettings.CheckedImage = null;
            this.btnAdminSettings.CheckedImageDisabled = null;
            this.btnAdminSettings.CheckedImageDown = null;
            this.btnAdminSettings.CheckedImageOver = null;
            this.btnAdminSettings.Color1 = Color.FromArgb(0x8b, 0xa8, 0x5d);
            this.btnAdminSettings.Color2 = Color.FromArgb(0x2c, 0x2c, 0x2c);
            this.btnAdminSettings.Color3 = Color.FromArgb(0xff, 0xff, 0xff);
            this.btnAdminSettings.DefaultImage = Resources.AdminSettingsButton;
            this.btnAdminSettings.ForeColor = Color.FromArgb(0xff, 0xff, 0xff);
            this.btnAdminSettings.Image = Resources.AdminSettingsButton;
            this.btnAdminSettings.ImageDisabled = null;
            this.btnAdminSettings.ImageDown = Resources.AdminSettingsButtonDown;
            this.btnAdminSettings.ImageOver = Resources.AdminSettingsButtonOver;
            this.btnAdminSettings.Location = new Point(5, 0xae);
            this.btnAdminSettings.Name = "btnAbout";
            this.btnAdminSettings.Size = new Size(0x41, 0x21);
            this.btnAdminSettings.Style = "none";
            this.btnAdminSettings.TabIndex = 9;
            this.btnAdminSettings.Text = "about";
            this.btnAdminSettings.Undefined = false;
            this.btnAdminSettings.UndefinedImage = null;
            this.btnAdminSettings.UndefinedImageDown = null;
            this.btnAdminSettings.UndefinedImageOver = null;
            this.btnAdminSettings.UseVisualStyleBackColor = false;
            this.btnAdminSettings.Click += new EventHandler(this.btnAdminSettings_Click);
            this.btnPurchase.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnPurchase.BackColor = Color.Transparent;
            this.btnPurchase.Checked = false;
            this.btnPurchase.CheckedImage = null;
            this.btnPurchase.CheckedImageDisabled = null;
            this.btnPurchase.CheckedImageDown = null;
            this.btnPurchase.CheckedImageOver = null;
            this.btnPurchase.Color1 = Color.FromArgb(0x8b, 0xa8, 0x5d);
            this.btnPurchase.Color2 = Color.FromArgb(0x2c, 0x2c, 0x2c);
            this.btnPurchase.Color3 = Color.FromArgb(0xff, 0xff, 0xff);
            this.btnPurchase.DefaultImage = Resources.PurchaseButton;
            this.btnPurchase.ForeColor = Color.FromArgb(0xff, 0xff, 0xff);
            this.btnPurchase.ImageDisabled = null;
            this.btnPurchase.ImageDown = Resources.PurchaseButtonDown;
            this.btnPurchase.ImageOver = Resources.PurchaseButtonOver;
            this.btnPurchase.Location = new Point(5, 0x87);
            this.btnPurchase.Name = "btnPurchase";
            this.btnPurchase.Size = new Size(0x41, 0x21);
            this.btnPurchase.Style = "none";
            this.btnPurchase.TabIndex = 8;
            this.btnPurchase.Text = "purchase";
            this.btnPurchase.Undefined = false;
            this.btnPurchase.UndefinedImage = null;
            this.btnPurchase.UndefinedImageDown = null;
            this.btnPurchase.UndefinedImageOver = null;
            this.btnPurchase.UseVisualStyleBackColor = false;
            this.btnPurchase.Click += new EventHandler(this.btnPurchase_Click);
            this.btnAbout.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnAbout.BackColor = Color.Transparent;
            this.btnAbout.Checked = false;
            this.btnAbout.CheckedImage = null;
            this.btnAbout.CheckedImageDisabled = null;
            this.btnAbout.CheckedImageDown = null;
            this.btnAbout.CheckedImageOver = null;
            this.btnAbout.Color1 = Color.FromArgb(0x8b, 0xa8, 0x5d);
            this.btnAbout.Color2 = Color.FromArgb(0x2c, 0x2c, 0x2c);
            this.btnAbout.Color3 = Color.FromArgb(0xff, 0xff, 0xff);
            this.btnAbout.DefaultImage = Resources.AboutButton;
            this.btnAbout.ForeColor = Color.FromArgb(0xff, 0xff, 0xff);
            this.btnAbout.Image = Resources.AboutButton;
            this.btnAbout.ImageDisabled = null;
            this.btnAbout.ImageDown = Resources.AboutButtonDown;
            this.btnAbout.ImageOver = Resources.AboutButtonOver;
            this.btnAbout.Location = new Point(5, 0xd5);
            this.btnAbout.Name = "btnActivatePro";
            this.btnAbout.Size = new Size(0x41, 0x21);
            this.btnAbout.Style = "none";
            this.btnAbout.TabIndex = 7;
            this.btnAbout.Text = "activate";
            this.btnAbout.Undefined = false;
            this.btnAbout.UndefinedImage = null;
            this.btnAbout.UndefinedImageDown = null;
            this.btnAbout.UndefinedImageOver = null;
            this.btnAbout.UseVisualStyleBackColor = false;
            this.btnAbout.Click += new EventHandler(this.btnAbout_Click);
            this.btnCategoryMusic.BackColor = Color.Transparent;
            this.btnCategoryMusic.Checked = false;
            this.btnCategoryMusic.CheckedImage = Resources.MusicCategoryChecked;
            this.btnCategoryMusic.CheckedImageDisabled = null;
            this.btnCategoryMusic.CheckedImageDown = null;
            this.btnCategoryMusic.CheckedImageOver = null;
            this.btnCategoryMusic.Color1 = Color.FromArgb(0x8b, 0xa8, 0x5d);
            this.btnCategoryMusic.Color2 = Color.FromArgb(0x2c, 0x2c, 0x2c);
            this.btnCategoryMusic.Color3 = Color.FromArgb(0xff, 0xff, 0xff);
            this.btnCategoryMusic.DefaultImage = Resources.MusicCategory;
            this.btnCategoryMusic.ForeColor = Color.FromArgb(0xff, 0xff, 0xff);
            this.btnCategoryMusic.ImageDisabled = null;
            this.btnCategoryMusic.ImageDown = Resources.MusicCategoryDown;
            this.btnCategoryMusic.ImageOver = Resources.MusicCategoryOver;
            this.btnCategoryMusic.Location = new Point(5, 40);
            this.btnCategoryMusic.Name = "btnCategoryMusic";
            this.btnCategoryMusic.Size = new Size(0x41, 0x21);
            this.btnCategoryMusic.Style = "none";
            this.btnCategoryMusic.TabIndex = 6;
            this.btnCategoryMusic.Text = "music";
            this.btnCategoryMusic.Undefined = false;
            this.btnCategoryMusic.UndefinedImage = null;
            this.btnCategoryMusic.UndefinedImageDown = null;
            this.btnCategoryMusic.UndefinedImageOver = null;
            this.btnCategoryMusic.UseVisualStyleBackColor = false;
            this.btnCategoryMusic.Click += new EventHandler(this.btnCategoryMusic_Click);
            this.btnCategorySocial.BackColor = Color.Transparent;
            this.btnCategorySocial.Checked = false;
            this.btnCategorySocial.CheckedImage = Resources.SocialCategoryChecked;
            this.btnCategorySocial.CheckedImageDisabled = null;
            this.btnCategorySocial.CheckedImageDown = null;
            this.btnCategorySocial.CheckedImageOver = null;
            this.btnCategorySocial.Color1 = Color.FromArgb(0x8b, 0xa8, 0x5d);
            this.btnCategorySocial.Color2 = Color.FromArgb(0x2c, 0x2c, 0x2c);
            this.btnCategorySocial.Color3 = Color.FromArgb(0xff, 0xff, 0xff);
            this.btnCategorySocial.DefaultImage = Resources.SocialCategory;
            this.btnCategorySocial.ForeColor = Color.FromArgb(0xff, 0xff, 0xff);
            this.btnCategorySocial.ImageDisabled = null;
            this.btnCategorySocial.ImageDown = Resources.SocialCategoryDown;
            this.btnCategorySocial.ImageOver = Resources.SocialCategoryOver;
            this.btnCategorySocial.Location = new Point(5, 3);
            this.btnCategorySocial.Name = "btnCategorySocial";
            this.btnCategorySocial.Size = new Size(0x41, 0x21);
            this.btnCategorySocial.Style = "none";
            this.btnCategorySocial.TabIndex = 5;
            this.btnCategorySocial.Text = "social";
            this.btnCategorySocial.Undefined = false;
            this.btnCategorySocial.UndefinedImage = null;
            this.btnCategorySocial.UndefinedImageDown = null;
            this.btnCategorySocial.UndefinedImageOver = null;
            this.btnCategorySocial.UseVisualStyleBackColor = false;
            this.btnCategorySocial.Click += new EventHandler(this.btnCategorySocial_Click);
            base.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            base.Controls.Add(this.btnActivatePro);
            base.Controls.Add(this.btnAdminSettings);
            base.Controls.Add(this.btnPurchase);
            base.Controls.Add(this.btnAbout);
            base.Controls.Add(this.btnCategoryMusic);
            base.Controls.Add(this.btnCategorySocial);
            base.Name = "btnSocial";
            base.Size = new Size(0x51, 0xf9);
            base.ResumeLayout(false);
        }
    }
}
