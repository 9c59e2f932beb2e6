/*
 * Owner-drawn drop-down list whose closed face is painted by a separate renderer object and whose
 * list entries are painted here with a vertical gradient. The constructor turns on user painting,
 * forces the DropDownList style and hooks the mouse, enabled and selection events. Those handlers
 * only record a ComboState in mouseState, and some of them also repaint. OnPaint sizes the
 * drop-down to fit the item texts and then hands the client rectangle, the selected text,
 * mouseState and the colors to Renderer.Draw. Setting Style loads a named color style and
 * overwrites the colors; after that, the Color setters ignore writes until Style is set back to
 * None.
 */
#region #### imports ####
using System;
using System.Windows.Forms;
using StyledControls;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using static DorneBex.Utilities;
using System.Drawing.Design;

#endregion

namespace DorneBex
{
    public class AxiomComboBox : ComboBox, IColorizedControl
    {
        /// <summary>
        /// Default colors in effect until Style is set. Color1 and Color2 feed the renderer, and
        /// the third color is the lower end of the item highlight gradient in OnDrawItem.
        /// </summary>
        private Color backgroundGradient1 = Color.FromArgb(44, 44, 44);
        private Color backgroundGradient2 = Color.FromArgb(139, 168, 93);
        private Color bulletForeColor = Color.FromArgb(139, 168, 93);
        /// <summary>
        /// Only the name of the Blue style is stored here and colorStyle stays null, so the
        /// defaults above are in effect and the Color setters accept writes until the Style setter
        /// runs.
        /// </summary>
        private string style = ColorStyleManager.Inastance.GetStyle("Blue").Name;
        /// <summary>
        /// Non-null only after Style is set to a name other than None; the Color setters check it
        /// to decide whether a write is kept.
        /// </summary>
        private ColorStyle colorStyle;
        private AxiomComboBoxRenderer renderer;
        /// <summary>
        /// Read only when OnPaint builds the renderer arguments, so a handler that sets it without
        /// Refresh or Invalidate shows its change at the next paint.
        /// </summary>
        private AxiomComboBoxRendererEventArgs.ComboState mouseState;
        public AxiomComboBox()
        {
            this.BackColor = Color.FromArgb(31, 31, 31);
            this.ForeColor = Color.White;
            this.FontHeight = 14;
            // UserPaint sends the closed face through OnPaint below instead of native drawing, and
            // double buffering keeps the layered bitmaps the renderer draws from flickering.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.Renderer = new AxiomComboBoxRenderer();
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            // OwnerDrawVariable makes every list entry go through OnDrawItem.
            this.DrawMode = DrawMode.OwnerDrawVariable;
            this.IntegralHeight = true;
            // The handler sets the style back to DropDownList, so any later change of
            // DropDownStyle is undone.
            this.DropDownStyleChanged += new EventHandler(this.DropDownStyleChangedHandler);
            //base additions
            this.MouseEnter += new EventHandler(this.OnMouseEnter);
            this.MouseLeave += new EventHandler(this.OnMouseLeave);
            this.MouseUp += new MouseEventHandler(this.OnMouseUp);
            this.MouseDown += new MouseEventHandler(this.OnMouseDown);
            this.MouseHover += new EventHandler(this.OnMouseHover);
            this.EnabledChanged += new EventHandler(this.OnEnabledChanged);
            this.SelectedIndexChanged += new EventHandler(this.OnIndexChanged);
        }
        #region properties
        #region Colors
        #region Gradient color 1, top color
        /// <summary>
        /// Skinn color 1, background.
        /// </summary>
        [Category("Custom"), Browsable(true), DescriptionAttribute("Gradient color 1, top color.")]
        public Color Color1
        {
            get
            {
                return this.backgroundGradient1;
            }
            set
            {
                // A write is kept only when no style is applied or the applied style is named
                // None; otherwise it is dropped and the style's color stays.
                if (this.colorStyle == null)
                {
                    this.backgroundGradient1 = value;
                    this.Refresh();
                }
                else if (this.colorStyle != null && this.colorStyle.Name == ColorStyles.None.ToString())
                {
                    this.backgroundGradient1 = value;
                    this.Refresh();
                }
            }
        }
        #endregion
        #region Gradient color 2, bottom color.
        [Category("Custom"), Browsable(true), DescriptionAttribute("Gradient color 2, bottom color.")]
        public Color Color2
        {
            get
            {
                return this.backgroundGradient2;
            }
            set
            {
                // Same rule as Color1: the write is dropped while a named style other than None is
                // applied.
                if (this.colorStyle == null)
                {
                    this.backgroundGradient2 = value;
                    this.Refresh();
                }
                else if (this.colorStyle != null && this.colorStyle.Name == ColorStyles.None.ToString())
                {
                    this.backgroundGradient2 = value;
                    this.Refresh();
                }
            }
        }
        #endregion

        #region Gradient color 2, bottom color.
        /// <summary>
        /// Hidden from the property grid. This color is the lower end of the item highlight
        /// gradient in OnDrawItem and is also copied to BackColor when a style is applied.
        /// </summary>
        [Category("Custom"), Browsable(false), DescriptionAttribute("Gradient color 2, bottom color.")]
        public Color Color3
        {
            get
            {
                return this.bulletForeColor;
            }
            set
            {
                if (this.colorStyle == null)
                {
                    this.bulletForeColor = value;
                    this.Refresh();
                }
                else if (this.colorStyle != null && this.colorStyle.Name == ColorStyles.None.ToString())
                {
                    this.bulletForeColor = value;
                    this.Refresh();
                }
            }
        }
        #endregion
        #endregion

        #region Color Style
        [Category("Custom"), DisplayName("Color Style"), Browsable(true), DescriptionAttribute("Set colors from predefined color styles"), Editor(typeof(Utilities.ComboBoxPropertyEditor), typeof(UITypeEditor))]
        public string Style
        {
            get
            {
                // Reading the property also fills the static item list of the property-grid
                // editor, so the designer's drop-down offers the current style names.
                ComboBoxPropertyEditor.ItemList = ColorStyleManager.Inastance.GetStyleList();
                return this.style;
            }
            set
            {
                this.style = value;
                // For any name other than None, the style's button colors become Color1, Color2
                // and ForeColor, and a lightened form color becomes both Color3 and BackColor. For
                // None, colorStyle is cleared but the colors are left as they were, so they can
                // then be edited through Color1 to Color3.
                if (this.style != ColorStyles.None.ToString())
                {
                    this.colorStyle = ColorStyleManager.Inastance.GetStyle(value);
                    this.backgroundGradient1 = ColorStyleManager.ToColor(this.colorStyle.ButtonColor1);
                    this.backgroundGradient2 = ColorStyleManager.ToColor(this.colorStyle.ButtonColor2);
                    this.ForeColor = ColorStyleManager.ToColor(this.colorStyle.ButtonTextColor);
                    this.bulletForeColor = Utilities.GetLighterColor(ColorStyleManager.ToColor(this.colorStyle.FormColor1));
                    this.BackColor = this.bulletForeColor;
                    this.Refresh();
                }
                else
                    this.colorStyle = null;
            }
        }
        #endregion
        #endregion

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            ComboBox combo = this;
            try
            {
                e.DrawBackground();
            }
            catch (Exception ex)
            {
                AxiomMessageBox.ShowMessage(null, ex.StackTrace, "TODO", MessageBoxButtons.OK);
            }
            if (e.Index >= 0)
            {
                // The gradient and border are drawn for every state except exactly NoFocusRect,
                // NoAccelerator, or those two combined. A state of None, or any state that
                // includes Selected or Focus, is filled.
                if (e.State != DrawItemState.NoFocusRect && e.State != DrawItemState.NoAccelerator && e.State != (DrawItemState.NoAccelerator | DrawItemState.NoFocusRect))
                {
                    using (Brush brush = new LinearGradientBrush(e.Bounds, this.Color1, this.Color3, 90f))
                        e.Graphics.FillRectangle(brush, e.Bounds);
                    // Width and height are reduced by one because DrawRectangle covers one pixel
                    // more than its size; this keeps the border inside the item bounds.
                    using (Pen pen = new Pen(this.Color1, 1f))
                        e.Graphics.DrawRectangle(pen, new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width - 1, e.Bounds.Height - 1));
                }
                // The text goes at the top-left corner of the item in the control font and
                // ForeColor.
                using (Brush brush = new SolidBrush(this.ForeColor))
                    e.Graphics.DrawString(combo.Items[e.Index].ToString(), this.Font, brush, new PointF(e.Bounds.X, e.Bounds.Y));
            }
        }

        #region private functions
        #region events
        private void OnIndexChanged(object sender, EventArgs e)
        {
            // A selection change resets the look to Normal and repaints at once.
            this.mouseState = AxiomComboBoxRendererEventArgs.ComboState.Normal;
            this.Refresh();
        }
        private void OnMouseHover(object sender, EventArgs e)
        {
            this.mouseState = AxiomComboBoxRendererEventArgs.ComboState.Over;
            this.Invalidate();
        }
        /// <summary>
        /// Keeps the renderer's Disabled look in step with Enabled; the change shows at the next
        /// paint.
        /// </summary>
        private void OnEnabledChanged(object sender, EventArgs e)
        {
            if (this.Enabled)
                this.mouseState = AxiomComboBoxRendererEventArgs.ComboState.Normal;
            else
                this.mouseState = AxiomComboBoxRendererEventArgs.ComboState.Disabled;
        }
        /// <summary>
        /// Down and Up only record the state; neither of them repaints.
        /// </summary>
        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            this.mouseState = AxiomComboBoxRendererEventArgs.ComboState.Down;
        }
        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            this.mouseState = AxiomComboBoxRendererEventArgs.ComboState.Over;
        }
        private void OnMouseLeave(object sender, EventArgs e)
        {
            this.mouseState = AxiomComboBoxRendererEventArgs.ComboState.Normal;
            this.Refresh();
        }
        private void OnMouseEnter(object sender, EventArgs e)
        {
            this.mouseState = AxiomComboBoxRendererEventArgs.ComboState.Over;
            this.Refresh();
        }
        #endregion
        #region properties
        /// <summary>
        /// Painter for the closed face. When it is null, OnPaint still sizes the drop-down but
        /// skips drawing the face.
        /// </summary>
        public AxiomComboBoxRenderer Renderer
        {
            get { return renderer; }
            set { renderer = value; }
        }
        #endregion
        #endregion
        #region Event
        private void DropDownStyleChangedHandler(object sender, EventArgs e)
        {
            // Forced back to DropDownList so that the painted face always matches a non-editable
            // list.
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Refresh();
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            string selectedText = String.Empty;
            // Measuring runs only outside the designer; in design mode selectedText stays empty
            // and the drop-down size is left unchanged.
            if (this.Site == null || !this.Site.DesignMode)
            {
                if (this.SelectedItem != null)
                    selectedText = this.SelectedItem.ToString();
                // Starting from the current DropDownWidth means the width can only grow across
                // paints. Each item adds 10 pixels to its text width in 11-pixel Verdana, and item
                // heights in 13-pixel Verdana are summed. For example, three items measuring 16
                // pixels high give a DropDownHeight of 48.
                int width = this.DropDownWidth;
                int height = 0;
                // Entries of any type are measured by their text, as DrawItem shows them.
                foreach (object item in this.Items)
                {
                    int itemWidth;
                    using (Font font = new Font("Verdana", 11f, FontStyle.Regular, GraphicsUnit.Pixel))
                        itemWidth = (int)e.Graphics.MeasureString(item.ToString(), font).Width + 10;
                    width = width < itemWidth ? itemWidth : width;
                    using (Font font = new Font("Verdana", 13f, FontStyle.Regular, GraphicsUnit.Pixel))
                        height += (int)e.Graphics.MeasureString(item.ToString(), font).Height;
                }
                this.DropDownWidth = width;
                // An empty list sums to 0, which falls back to 100 pixels.
                this.DropDownHeight = (height <= 0) ? 100 : height;
            }
            // The renderer gets the whole client rectangle, the selected item's text (empty when
            // nothing is selected) and the state recorded by the mouse and selection handlers.
            if (this.Renderer != null)
                this.Renderer.Draw(new AxiomComboBoxRendererEventArgs(e.Graphics, new Rectangle(0, 0, this.Width, this.Height), selectedText, this.mouseState, this.Color1, this.Color2, this.ForeColor));
        }

        #endregion
    }
}
