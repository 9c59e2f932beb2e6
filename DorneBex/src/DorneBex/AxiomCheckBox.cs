/*
 * Draws an 11-pixel check box with its caption to the right, tinted by two gradient colours that
 * come either from a named colour style or from direct assignment. Assigning a style other than
 * None copies its colours and text colour in and then locks Color1 and Color2 against direct
 * changes. Colour changes drop a cached tinted bitmap, which OnPaint rebuilds through CreateImages
 * before layering hover, focus and check images on top. Mouse, click and Space key handlers flip
 * Checked, which raises CheckedChanged and repaints.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

namespace DorneBex
{
    public class AxiomCheckBox : Control, StyledControls.I_Color
    {
        #region Event

        public event EventHandler CheckedChanged;

        /// <summary>
        /// Raises CheckedChanged on every assignment to Checked, including one that sets the value
        /// it already had.
        /// </summary>
        private void OnChecked()
        {
            if (CheckedChanged != null)
            {
                CheckedChanged(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Variable

        private ColorStyle mStyle;

        private Color color1 = Color.FromArgb(139, 168, 93);
        private Color color2 = Color.FromArgb(44, 44, 44);
        /// <summary>
        /// Only the name is stored here; mStyle stays null until Style is assigned, so Color1 and
        /// Color2 accept direct values until then.
        /// </summary>
        private string style = ColorStyleManager.Inastance.GetStyle(ColorStyles.Default.ToString()).Name;
        private bool isChecked;
        private bool isMouseOver;

        /// <summary>
        /// Cached 11x11 box drawn with Color1 and Color2; null means it must be rebuilt at the next
        /// paint.
        /// </summary>
        private Bitmap bmpImage1;
        /// <summary>
        /// Cached grey box used while the control is disabled.
        /// </summary>
        private Bitmap bmpImage2;

        #endregion

        public AxiomCheckBox()
            : base()
        {
            // The transparent-background style has to be set before the transparent BackColor
            // below, because WinForms rejects a transparent BackColor on a control without it.
            SetStyle(ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer |
                ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint, true);

            BackColor = Color.FromArgb(0, 0, 0, 0);
        }

        #region Color Property

        [Browsable(true)]
        [Category("Standard")]
        [Description("Gradient color 1, top color.")]
        public Color Color1
        {
            get { return color1; }
            set
            {
                // Direct colour changes take effect only with no style loaded or with the loaded
                // style named None; otherwise the value is dropped silently.
                if (mStyle == null)
                {
                    color1 = value;
                    // Clearing the cached bitmap makes OnPaint rebuild both images with the new
                    // colour.
                    bmpImage1 = null;
                    Refresh();
                }
                else
                {
                    if (mStyle != null)
                    {
                        if (mStyle.Name == ColorStyles.None.ToString())
                        {
                            color1 = value;
                            bmpImage1 = null;
                            Refresh();
                        }
                    }
                }
            }
        }

        [Browsable(true)]
        [Category("Standard")]
        [Description("Gradient color 2, bottom color.")]
        public Color Color2
        {
            get { return color2; }
            set
            {
                if (mStyle == null)
                {
                    color2 = value;
                    // Color2 is baked into the same cached bitmap as Color1, so that is the one
                    // cleared here.
                    bmpImage1 = null;
                    Refresh();
                }
                else
                {
                    if (mStyle != null)
                    {
                        if (mStyle.Name == ColorStyles.None.ToString())
                        {
                            color2 = value;
                            bmpImage1 = null;
                            Refresh();
                        }
                    }
                }
            }
        }

        [Browsable(true)]
        [Category("Standard")]
        [DisplayName("Color Style")]
        [Description("Set colors from predefined color styles")]
        [Editor(typeof(Utilities.ComboBoxPropertyEditor), typeof(UITypeEditor))]
        public string Style
        {
            get
            {
                // Reading the property also refreshes the item list of the shared combo box
                // editor, so the property grid offers the current style names.
                Utilities.ComboBoxPropertyEditor.ItemList = ColorStyleManager.Inastance.GetStyleList();
                return style;
            }
            set
            {
                style = value;
                // Choosing None sets mStyle to null and keeps the current colours, which unlocks
                // the Color1 and Color2 setters.
                if (style != ColorStyles.None.ToString())
                {
                    mStyle = ColorStyleManager.Inastance.GetStyle(value);
                    color1 = ColorStyleManager.ToColor(mStyle.ButtonColor1);
                    color2 = ColorStyleManager.ToColor(mStyle.ButtonColor2);
                    ForeColor = ColorStyleManager.ToColor(mStyle.ButtonTextColor);
                    bmpImage1 = null;
                    Refresh();
                }
                else
                {
                    mStyle = null;
                }
            }
        }

        #endregion

        #region Events

        #region OnMouseEnter

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);

            // While disabled the hover flag is not updated, so a flag set before disabling stays
            // set until a later mouse leave on the enabled control.
            if (!Enabled)
            {
                return;
            }

            isMouseOver = true;

            Invalidate();
        }


        #endregion

        #region OnMouseLeave

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            if (!Enabled)
            {
                return;
            }

            isMouseOver = false;

            Invalidate();
        }

        #endregion

        #region OnClick

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);

            if (!Enabled)
            {
                return;
            }

            // Checked flips only when the hover flag is set; a click that arrives with the flag
            // clear leaves the state unchanged.
            if (isMouseOver)
            {
                Checked = !isChecked;
            }

            Invalidate();
        }

        #endregion

        #region Size Changed

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // Height is fixed at 11 to match the box images. The assignment raises this handler
            // again, and that second call assigns the same 11.
            Height = 11;
        }

        #endregion

        #region CreateImage

        private void CreateImages()
        {
            bmpImage1 = new Bitmap(11, 11);

            using (Graphics g = Graphics.FromImage(bmpImage1))
            {
                // The resource image is recoloured with the two gradient colours and scaled into
                // the 11x11 cache, so tinting happens once per rebuild rather than on every paint.
                g.DrawImage(Utilities.ReplacePictureColor(
                    ControlImages.ImageResources.mCheckBigGreen(), Color1, Color2), 0, 0, 11, 11);
            }

            bmpImage2 = new Bitmap(11, 11);

            using (Graphics g = Graphics.FromImage(bmpImage2))
            {
                g.DrawImage(Utilities.ReplacePictureColor(
                    ControlImages.ImageResources.mCheckBigGreen(), Color.LightGray, Color.Gray), 0, 0, 11, 11);
            }
        }

        #endregion

        #endregion

        #region Propertys

        [Browsable(true)]
        [Category("Standard")]
        [Description("Controls check state")]
        public bool Checked
        {
            get { return isChecked; }
            set
            {
                // No equality check is done, so every set raises the event and repaints.
                isChecked = value;
                OnChecked();
                Invalidate();
            }
        }

        #endregion

        #region Focus / Lost Focus

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);

            Invalidate();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);

            Invalidate();
        }

        #endregion

        #region On key up/ down

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);

            // Space acts on key release and toggles without the hover test that OnClick applies.
            if (e.KeyCode == Keys.Space)
            {
                Checked = !isChecked;
                Invalidate();
            }

        }

        #endregion

        #region Paint

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // The two box images are built lazily on the first paint and after a colour change; the
            // first is tinted with Color1 and Color2, the second is grey for the disabled state.
            if (bmpImage1 == null || bmpImage2 == null)
            {
                CreateImages();
            }

            // A black square is filled under the box so the transparent background does not show
            // through the images.
            using (Brush brush = new SolidBrush(Color.Black))
                e.Graphics.FillRectangle(brush, 0, 0, 11, 11);

            // Centres the caption vertically. Height / 2 is integer division, so with Height 11
            // and a text height of 13 this gives 5 - 6.5 = -1.5, and the text is drawn at -1.0.
            float y = Height / 2 - e.Graphics.MeasureString(Text, Font).Height / 2;

            if (Enabled)
            {
                // Layers are drawn in order: the tinted box, then the hover or focus highlight,
                // then the check mark on top.
                e.Graphics.DrawImage(bmpImage1, 0, 0, 11, 11);

                if (isMouseOver || Focused)
                {
                    e.Graphics.DrawImage(ControlImages.ImageResources.mCheckBigLightGreen(), 0, 0, 11, 11);
                }

                if (isChecked)
                {
                    e.Graphics.DrawImage(ControlImages.ImageResources.mCheckBigGreenOver(), 0, 0, 11, 11);
                }

                using (Brush brush = new SolidBrush(ForeColor))
                    e.Graphics.DrawString(Text, Font, brush, 12, y + 0.5f);
            }
            else
            {
                // The disabled box keeps the check mark but has no hover or focus highlight.
                e.Graphics.DrawImage(bmpImage2, 0, 0, 11, 11);

                if (isChecked)
                {
                    e.Graphics.DrawImage(ControlImages.ImageResources.mCheckBigGreenOver(), 0, 0, 11, 11);
                }

                // Disabled text is drawn twice, light grey one pixel right and half a pixel lower,
                // then grey at the normal spot, which gives an embossed look.
                using (Brush brush = new SolidBrush(Color.LightGray))
                    e.Graphics.DrawString(Text, Font, brush, 13, y + 1);
                using (Brush brush = new SolidBrush(Color.Gray))
                    e.Graphics.DrawString(Text, Font, brush, 12, y + 0.5f);
            }
        }
        #endregion
    }
}
