/*
 * Provides a base form whose background and title-bar gradient colors come from named color styles
 * held by ColorStyleManager, and which shows a styled context menu in place of the system menu.
 * Setting Style loads that style's four colors and ForeColor, raises ColorStyleChanged and
 * refreshes. The four color properties accept a value only when no style is held or the held style
 * is named like ColorStyles.None. The constructor builds the menu through InitializeComponent and
 * then applies the "Control" style. WndProc catches WM_SYSMENU and shows the menu at the cursor,
 * and the click handler minimizes, restores or exits the application by matching the clicked
 * item's text.
 */
using StyledControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.XPath;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DorneBex
{
    public class BaseForm : System.Windows.Forms.Form, IChangeStyle
    {
        #region Const
        /// <summary>
        /// Window message id that WndProc intercepts; it is matched against Message.Msg and never
        /// passed on to the base class.
        /// </summary>
        private const int WM_SYSMENU = 0x313;
        #endregion

        #region Properties
        [Editor(typeof(Utilities.ComboBoxPropertyEditor),
            typeof(System.Drawing.Design.UITypeEditor)), Browsable(true)]
        [Category("Custom")]
        [Description("Set colors from predefined color styles")]
        [DisplayName("Color Style")]
        public string Style
        {
            get
            {
                // The editor's item list is refilled on every read, so the designer dropdown
                // offers whatever styles the manager holds at that moment.
                Utilities.ComboBoxPropertyEditor.ItemList = ColorStyleManager.Inastance.GetStyleList();
                return styleName;
            }
            set
            {
                styleName = value;
                // Choosing the None style only clears style, which unlocks the color setters. The
                // current colors stay as they were until something assigns them.
                if (styleName != ColorStyles.None.ToString())
                {
                    style = ColorStyleManager.Inastance.GetStyle(value);
                    color1 = ColorStyleManager.ToColor(style.FormColor1);
                    color2 = ColorStyleManager.ToColor(style.FormColor2);
                    titleColor1 = ColorStyleManager.ToColor(style.FormTitleColor1);
                    titleColor2 = ColorStyleManager.ToColor(style.FormTitleColor2);
                    this.ForeColor = ColorStyleManager.ToColor(style.FormTitleTextColor);
                    // Handlers run after all four colors and ForeColor are updated, so they read
                    // the new values. The event is not raised when None is chosen.
                    if(ColorStyleChanged != null)
                    {
                        ColorStyleChanged(this, EventArgs.Empty);
                    }
                    this.Refresh();
                }
                else
                    style = null;
            }
        }

        #region Gradient Colors
        [Category("Custom")]
        [Description("Gradient color 1, top color.")]
        [Browsable(true)]
        public Color Color1
        {
            get { return color1; }
            set {
                // With a named style in effect, such as the default "Control", this setter and the
                // three below discard the assigned value without any notice.
                if(style == null){
                    color1 = value;
                    this.Refresh();
                }
                else if (style != null && style.Name == ColorStyles.None.ToString())
                {
                    color1 = value;
                    this.Refresh();
                }
            }
        }

        [Category("Custom")]
        [Description("Gradient color 2, bottom color.")]
        [Browsable(true)]
        public Color Color2
        {
            get { return color2; }
            set {
                if (style == null)
                {
                    color2 = value;
                    this.Refresh();
                }
                else if (style != null && style.Name == ColorStyles.None.ToString())
                {
                    color2 = value;
                    this.Refresh();
                }
            }
        }

        //Top title bar color.
        [Category("Custom")]
        [Description("Title bar Gradient color 1, top color.")]
        [Browsable(true)]
        public Color TitleColor1
        {
            get { return titleColor1; }
            set
            {
                if (style == null)
                {
                    titleColor1 = value;
                    this.Refresh();
                }
                else if (style != null && style.Name == ColorStyles.None.ToString())
                {
                    titleColor1 = value;
                    this.Refresh();
                }
            }
        }

        [Category("Custom")]
        [Description("Title bar Gradient color 2, bottom color.")]
        [Browsable(true)]
        public Color TitleColor2
        {
            get { return titleColor2; }
            set {
                if (style == null)
                {
                    titleColor2 = value;
                    this.Refresh();
                }
                else if (style != null && style.Name == ColorStyles.None.ToString())
                {
                    titleColor2 = value;
                    this.Refresh();
                }
            }
        }
        #endregion
        #endregion

        #region Variables
        /// <summary>
        /// Null means the colors may be set one by one; a non-null style locks them unless its name
        /// is None.
        /// </summary>
        ColorStyle style;
        Color color1 = Color.FromArgb(44, 44, 44);
        Color color2 = Color.FromArgb(139, 168, 93);
        Color titleColor1 = Color.FromArgb(81, 88, 70);
        Color titleColor2 = Color.FromArgb(66, 70, 59);
        /// <summary>
        /// Field initializers run before the constructor body, so styleName already names "Control"
        /// when the constructor loads the same style.
        /// </summary>
        string styleName = ColorStyleManager.Inastance.GetStyle("Control").Name;
        #endregion

        #region Construction
        /// <summary>
        /// Constructor method.
        /// </summary>
        public BaseForm()
        {
            InitializeComponent();
            // Loads the same colors as the Style setter but raises no ColorStyleChanged and does
            // no Refresh.
            style = ColorStyleManager.Inastance.GetStyle("Control");
            color1 = ColorStyleManager.ToColor(style.FormColor1);
            color2 = ColorStyleManager.ToColor(style.FormColor2);
            titleColor1 = ColorStyleManager.ToColor(style.FormTitleColor1);
            titleColor2 = ColorStyleManager.ToColor(style.FormTitleColor2);
            this.ForeColor = ColorStyleManager.ToColor(style.FormTitleTextColor);
            // Runs after InitializeComponent, which sets AutoScaleMode to Font, so None is the
            // value that stays. Moving this above that call would let the designer value win.
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        }
      
        #endregion

        #region Paint Methods
        /// <summary>
        /// Capture right click message.
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            if (m.Msg == WM_SYSMENU)
            {
                int x1 = System.Windows.Forms.Cursor.Position.X;
                // PointToScreen(Point.Empty) is the screen position of the client area's top-left
                // corner.
                int x2 = this.PointToScreen(Point.Empty).X;
                // Cursor offset from the client area's screen origin, e.g. cursor (500,700) with
                // the client area at (100,200) gives (400,500).
                int cx = x1 - x2;

                int y1 = System.Windows.Forms.Cursor.Position.Y;
                int y2 = this.PointToScreen(Point.Empty).Y;
                int cy = y1 - y2;

                // Show(this, point) takes coordinates relative to this form, hence the offsets
                // rather than the raw cursor position.
                Point point = new Point(cx, cy);
                
                contextMenuStrip.TopLevel = true;
                // Removing before adding keeps exactly one subscription. Without it, each time the
                // menu opened another handler would be added, and one click would run the action
                // several times.
                contextMenuStrip.MouseClick -= new System.Windows.Forms.MouseEventHandler(contextMenuStrip_MouseClick);
                contextMenuStrip.MouseClick += new System.Windows.Forms.MouseEventHandler(contextMenuStrip_MouseClick);
                // This overrides any style set on the menu elsewhere each time it is shown,
                // including the designer value.
                contextMenuStrip.Style = ColorStyles.Gold.ToString();
                contextMenuStrip.Show(this, point);
                // Handled here, so the system menu does not open as well.
                return;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// What to do when menu strip item clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void contextMenuStrip_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            AxiomContextMenuStrip menuStrip = (AxiomContextMenuStrip)sender;
            // GetItemAt returns null when the click lands on no item, for example on the strip's
            // padding.
            ToolStripItem item = menuStrip.GetItemAt(e.X, e.Y);
            if (item == null)
                return;
            // The match uses Text, not Tag. Both hold the same strings here, so changing an item's
            // Text without changing these cases stops that item from working. The separator has no
            // text and falls to default.
            switch (item.Text)
            {
                case "Minimize":
                    this.WindowState = FormWindowState.Minimized;
                    this.Refresh();
                    break;
                case "Normal":
                    this.WindowState = FormWindowState.Normal;
                    this.Refresh();
                    break;
                case "Exit":
                    // This ends the whole application, not just this form.
                    Application.Exit();
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region Dispose resource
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
            // contextMenuStrip is not added to components, so it is disposed on its own, and only
            // on the managed path.
            if (disposing)
                contextMenuStrip.Dispose();
            base.Dispose(disposing);
        }
        #endregion

        #region Color Style Changed Methods
        /// <summary>
        /// Raised by the Style setter whenever a style other than None is applied.
        /// </summary>
        public event EventHandler ColorStyleChanged;
        #endregion

        #region InitializeComponent
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.contextMenuStrip = new AxiomContextMenuStrip();
            this.minimizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.normalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(168)))), ((int)(((byte)(93)))));
            this.contextMenuStrip.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            this.contextMenuStrip.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(168)))), ((int)(((byte)(93)))));
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.minimizeToolStripMenuItem,
            this.normalToolStripMenuItem,
            this.toolStripSeparator2,
            this.exitToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStripSystemCommand";
            this.contextMenuStrip.Size = new System.Drawing.Size(153, 98);
            this.contextMenuStrip.Style = "Gold";
            // 
            // minimizeToolStripMenuItem
            // 
            this.minimizeToolStripMenuItem.Font = new System.Drawing.Font("Calibri", 9F);
            this.minimizeToolStripMenuItem.Name = "minimizeToolStripMenuItem";
            this.minimizeToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.minimizeToolStripMenuItem.Tag = "Minimize";
            this.minimizeToolStripMenuItem.Text = "Minimize";
            // 
            // normalToolStripMenuItem
            // 
            this.normalToolStripMenuItem.Font = new System.Drawing.Font("Calibri", 9F);
            this.normalToolStripMenuItem.Name = "normalToolStripMenuItem";
            this.normalToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.normalToolStripMenuItem.Tag = "Normal";
            this.normalToolStripMenuItem.Text = "Normal";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Font = new System.Drawing.Font("Calibri", 9F);
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.exitToolStripMenuItem.Tag = "Exit";
            this.exitToolStripMenuItem.Text = "Exit";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(149, 6);
            // 
            // BaseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Name = "BaseForm";
            this.Text = "BaseForm";
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Components
        private System.ComponentModel.IContainer components = null;
        private AxiomContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem minimizeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem normalToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        #endregion
    }
}
