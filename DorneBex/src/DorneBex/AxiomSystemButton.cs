/*
 * Draws a small title-bar button that minimizes or closes the form it sits on when clicked. The
 * mouse overrides keep hover and pressed flags, and OnPaint reads them to pick one of four looks:
 * hover, pressed, normal or disabled. When DefaultImage is set, painting only stretches a
 * per-state image over the control. Otherwise OnPaint sets the glyph text and font, builds a
 * gradient background and four shaded edge strips as temporary bitmaps, composites them and
 * centers the text. Colors come from Color1 and Color2, or from a named ColorStyleManager style
 * picked through Style, which then locks the two color setters.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Imaging;
using DorneBex;
using StyledControls;

namespace DorneBex
{
    #region AxiomButton
    /// <summary>
    /// Default size is 31 by 15 pixels and the default role is Close; the role changes only the
    /// glyph and what a click does.
    /// </summary>
    public class AxiomSystemButton : Button, IUnMergeable
    {
        #region SystemButtonTypeEnum
        /// <summary>
        /// Role of the button. Minimize is 0 and Close is 1, and OnClick and OnPaint act only on
        /// these two values.
        /// </summary>
        public enum SystemButtonTypeEnum
        { 
            Minimize = 0x0,
            Close = 0x1,
        }
        #endregion
        #region Variables
        /// <summary>
        /// _Hover is true between MouseEnter and MouseLeave, and _Down is true between MouseDown
        /// and MouseUp. Both can be true at once, and the paint code then treats the button as
        /// pressed.
        /// </summary>
        private bool _Hover = false;
        private bool _Down = false;

        private SystemButtonTypeEnum mSystemButtonType = SystemButtonTypeEnum.Close;
        /// <summary>
        /// These state images are used only while mDefaultImage is non-null. Over, Down and
        /// Disabled each fall back to mDefaultImage when left null.
        /// </summary>
        private Image mDefaultImage;
        private Image mCheckedImage;
        private Image mImageOver;
        private Image mImageDisabled;
        private Image mCheckedImageDisabled;
        private Image mCheckedImageOver;
        private Image mImageDown;
        private Image mCheckedImageDown;
        /// <summary>
        /// Starting gradient colors, used while no non-None style is chosen.
        /// </summary>
        private Color mColor1 = Color.FromArgb(139, 168, 93);
        private Color mColor2 = Color.FromArgb(44, 44, 44);
        /// <summary>
        /// Holds the name the Style getter returns. It starts as the name of the None style, looked
        /// up from the shared manager when each instance is created.
        /// </summary>
        private string mSelectedStyleName = ColorStyleManager.Inastance.GetStyle(ColorStyles.None.ToString()).Name;
        /// <summary>
        /// Non-null only after Style is set to a name other than None. While it is non-null, the
        /// Color1 and Color2 setters drop new values unless this style is named None.
        /// </summary>
        private ColorStyle mSelectedStyle;
        #endregion

        #region Events

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            // Only records the pressed state; OnPaint reads the flag when it next draws.
            _Down = true;

            base.OnMouseDown(mevent);
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            // Cleared on release so the next paint falls back to the hover or normal look.
            _Down = false;

            base.OnMouseUp(mevent);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            // Hover flag read by both painting paths; it is cleared again in OnMouseLeave.
            _Hover = true;

            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            _Hover = false;

            base.OnMouseLeave(e);
        }
        #endregion

        #region Standard
        public AxiomSystemButton()
        {

            mSystemButtonType = SystemButtonTypeEnum.Close;

            // At this height the paint code computes lightingDistance = (int)(15 * 0.25f) = 3.
            this.Width = 31;
            this.Height = 15;
        }
        [Browsable(true)]
        public SystemButtonTypeEnum SystemButtonType
        {
            get { return mSystemButtonType; }
            // Changing the role does not repaint by itself; the new glyph appears on the next
            // paint.
            set { mSystemButtonType = value; }
        }
        protected override void OnClick(EventArgs e)
        {
            // Acts only when the direct Parent is a Form, so a button placed inside a panel or
            // another container does nothing when clicked. Minimize sets the form's WindowState,
            // and Close calls Form.Close, which the form's closing handlers can still cancel.
            if (mSystemButtonType == SystemButtonTypeEnum.Minimize)
            {
                if (this.Parent is Form)
                    (this.Parent as Form).WindowState = FormWindowState.Minimized;
            }
            else if (mSystemButtonType == SystemButtonTypeEnum.Close)
            {
                if (this.Parent is Form)
                    (this.Parent as Form).Close();
            }
        }

        public Image DefaultImage
        {
            get { return mDefaultImage; }
            set { mDefaultImage = value; }
        }

        public Image CheckedImage
        {
            get { return mCheckedImage; }
            set { mCheckedImage = value; }
        }

        public Image ImageOver
        {
            get { return mImageOver; }
            set { mImageOver = value; }
        }

        public Image ImageDown
        {
            get { return mImageDown; }
            set { mImageDown = value; }
        }

        public Image ImageDisabled
        {
            get { return mImageDisabled; }
            set { mImageDisabled = value; }
        }

        public Image CheckedImageDisabled
        {
            get { return mCheckedImageDisabled; }
            set { mCheckedImageDisabled = value; }
        }

        public Image CheckedImageOver
        {
            get { return mCheckedImageOver; }
            set { mCheckedImageOver = value; }
        }

        public Image CheckedImageDown
        {
            get { return mCheckedImageDown; }
            set { mCheckedImageDown = value; }
        }
        /// <summary>
        /// Each of the three Get helpers returns its state image, or mDefaultImage when that image
        /// is null, so image mode needs only DefaultImage to draw every state.
        /// </summary>
        private Image GetImageDisabled()
        {
            if (mImageDisabled == null)
                return mDefaultImage;
            else
                return mImageDisabled;
        }
        private Image GetImageDown()
        {
            if (mImageDown == null)
                return mDefaultImage;
            else
                return mImageDown;
        }
        private Image GetOVerImage()
        {
            if (mImageOver == null)
                return mDefaultImage;
            else
                return mImageOver;
        }
        /// <summary>
        /// The normal sattes of the button i.e disabeld, over and down
        /// </summary>
        /// <param name="e"></param>
        private void ChangeButtonStates(System.Drawing.Graphics e)
        {
            // Checks run in this order: disabled first, then hover without press, then pressed,
            // then normal. Every image is stretched to the full control size, so images of another
            // size are scaled.
            if (Enabled)
            {
                if (_Hover == true && _Down == false)		//Button is hovero9ver and not down
                {
                    e.DrawImage(GetOVerImage(), 0, 0, Width, Height);
                }
                else if (_Down)								//Button is down
                {
                    e.DrawImage(GetImageDown(), 0, 0, Width, Height);
                }
                else										//Button is not down
                {
                    // The normal state draws mDefaultImage directly; OnPaint calls this method
                    // only when that image is non-null.
                    e.DrawImage(mDefaultImage, 0, 0, Width, Height);
                }
            }
            else											//Button is disabeld
            {
                e.DrawImage(GetImageDisabled(), 0, 0, Width, Height);
            }
        }
    
        #endregion

        #region Color
        /// <summary>
        /// Top color value
        /// </summary>
        [Browsable(true)]
        [Description("Gradient color 1, top color.")]
        [Category("Standard")]
        public Color Color1
        {
            get { return mColor1; }
            // A new value is kept and the control repainted only when no style object is held or
            // the held style is named None. Otherwise the assignment is dropped, so select the
            // None style before setting colors by hand.
            set
            {
                if (mSelectedStyle == null)
                {
                    mColor1 = value;
                    Refresh();
                }
                else
                {
                    if (mSelectedStyle != null && mSelectedStyle.Name == ColorStyles.None.ToString())
                    {
                        mColor1 = value;
                        Refresh();
                    }
                }
            }
        }
        /// <summary>
        /// Bottom Color Value
        /// </summary>
        [Description("Gradient color 2, bottom color.")]
        [Category("Standard")]
        [Browsable(true)]
        public Color Color2
        {
            get { return mColor2; }
            // Follows the same rule as Color1: the value is accepted only when no style is held or
            // the held style is named None.
            set
            {
                if (mSelectedStyle == null)
                {
                    mColor2 = value;
                    Refresh();
                }
                else
                {
                    if (mSelectedStyle != null && mSelectedStyle.Name == ColorStyles.None.ToString())
                    {
                        mColor2 = value;
                        Refresh();
                    }
                }
            }
        }
        /// <summary>
        /// Shown in the designer as a combo box whose items come from the shared style manager.
        /// </summary>
        [Category("Standard")]
        [Description("Set colors from predefined color styles")]
        [Editor(typeof(Utilities.ComboBoxPropertyEditor), typeof(UITypeEditor))]
        [DisplayName("Color Style")]
        [Browsable(true)]
        public string Style
        {
            get
            {
                // Reading this property refills the combo box editor's shared static item list,
                // and that includes every read made from OnPaint.
                Utilities.ComboBoxPropertyEditor.ItemList = ColorStyleManager.Inastance.GetStyleList();
                return mSelectedStyleName;
            }
            set
            {
                // The name is stored before the lookup, so the getter returns exactly what was
                // assigned, including None.
                mSelectedStyleName = value;
                if (mSelectedStyleName != ColorStyles.None.ToString())
                {
                    // A non-None style overwrites both gradient colors and ForeColor and then
                    // repaints. Later Color1 and Color2 assignments are ignored until None is
                    // chosen.
                    mSelectedStyle = ColorStyleManager.Inastance.GetStyle(value);
                    mColor1 = ColorStyleManager.ToColor(mSelectedStyle.ButtonColor1);
                    mColor2 = ColorStyleManager.ToColor(mSelectedStyle.ButtonColor2);
                    ForeColor = ColorStyleManager.ToColor(mSelectedStyle.ButtonTextColor);
                    Refresh();
                }
                else
                {
                    // Choosing None only unlocks the color setters. The colors from the previous
                    // style stay until they are changed, and no repaint is requested.
                    mSelectedStyle = null;
                }
            }
        }
        #endregion

        #region Paint
        /// <summary>
        /// Mono's Font setter repaints for every new Font object, even an equal one, so an equal
        /// font is not set again from OnPaint (which would repaint without end).
        /// </summary>
        private void UseFont(Font font)
        {
            // Font.Equals compares family, size, style and unit. The fresh Font built on every
            // paint is kept only when it differs; otherwise it is disposed here because nothing
            // else holds it.
            if (!font.Equals(Font))
                Font = font;
            else
                font.Dispose();
        }

        /// <summary>
        /// Calculations and draw the button.
        /// </summary>
        /// <param name="pevent"></param>
        protected override void OnPaint(PaintEventArgs pevent)
        {
            // Image mode: when DefaultImage is set, none of the text, font, color or style logic
            // below runs.
            if (DefaultImage != null)
            {
                ChangeButtonStates(pevent.Graphics);
                return;
            }

            // The glyph and font are reassigned on every paint, so any Text or Font set from
            // outside is replaced here.
            switch (mSystemButtonType)
            {
                case SystemButtonTypeEnum.Minimize:
                    // Minimize draws an underscore in a 20 pixel bold font, and Close draws X in
                    // an 11 pixel bold font.
                    UseFont(new Font(DorneBex.Resource.FontNames.Tahoma_Bold_20.ToString(), 20, System.Drawing.FontStyle.Bold, GraphicsUnit.Pixel));
                    Text = "_";
                    break;
                case SystemButtonTypeEnum.Close:
                    UseFont(new Font(DorneBex.Resource.FontNames.Comic_Sans_MS_Bold_12.ToString(), 11, System.Drawing.FontStyle.Bold, GraphicsUnit.Pixel));
                    Text = "X";
                    break;
            }

            // ForeColor is recomputed from the current Style on each paint, so a ForeColor set
            // directly is overwritten. This read also triggers the Style getter's side effect.
            ForeColor = ColorStyleManager.ToColor(ColorStyleManager.Inastance.GetStyle(Style).ButtonTextColor);
            Graphics G2D = null;
            // Each branch below assigns all five bitmaps and three colors, so the composite step
            // after the branches can use them unconditionally. The bitmaps are a full-size
            // background plus 5 pixel strips for the top, left, right and bottom edges.
            Image topLightImage, leftLightImage, rightDarkImage, bottomDarkImage, backgroundImage;

            Color topLightColor, bottomCenterColor, bottomDarkColor;

            if (Enabled)
            {
                if (_Hover == true && _Down == false)//Button is hovero9ver and not down
                {
                    G2D = null;
                    // Hover starts from a stronger Color1 and brightens the top edge.
                    // bottomDarkColor reads the Color2 property, which returns the same field as
                    // mColor2.
                    topLightColor = Utilities.GetStrongerColor(mColor1);
                    bottomCenterColor = Utilities.GetLighterColor(topLightColor);

                    bottomDarkColor = Color2;
                    topLightImage = new Bitmap(Width, 5);
                    // The top strip runs from the lighter color at alpha 200 on row 0 to fully
                    // transparent at row 5.
                    using (G2D = Graphics.FromImage(topLightImage))
                    using (Brush brush = new LinearGradientBrush(new Point(0, 0), new Point(0, 5), Color.FromArgb(200, bottomCenterColor), Color.FromArgb(0, topLightColor.R, topLightColor.G, topLightColor.B)))
                        G2D.FillRectangle(brush, 0, 0, Width, 5);

                    bottomDarkImage = new Bitmap(Width, 5);
                    using (G2D = Graphics.FromImage(bottomDarkImage))
                    using (Brush brush = new LinearGradientBrush(new Point(0, 0), new Point(0, 5), Color.FromArgb(0, bottomDarkColor), Color.FromArgb(255, Utilities.GetDarkerColor(bottomDarkColor))))
                        G2D.FillRectangle(brush, 0, 0, Width, 5);
                    leftLightImage = new Bitmap(5, Height);
                    using (G2D = Graphics.FromImage(leftLightImage))
                    using (Brush brush = new LinearGradientBrush(new Point(0, 0), new Point(5, 0), Color.FromArgb(70, bottomCenterColor), Color.FromArgb(0, bottomCenterColor)))
                        G2D.FillRectangle(brush, 0, 0, 5, Height);

                    rightDarkImage = new Bitmap(5, Height);
                    using (G2D = Graphics.FromImage(rightDarkImage))
                    using (Brush brush = new LinearGradientBrush(new Point(0, 0), new Point(5, 0), Color.FromArgb(0, Utilities.GetDarkerColor(bottomDarkColor)), Color.FromArgb(255, Utilities.GetDarkerColor(bottomDarkColor))))
                        G2D.FillRectangle(brush, 0, 0, 5, Height);

                    backgroundImage = new Bitmap(Width, Height);
                    using (G2D = Graphics.FromImage(backgroundImage))
                    {
                        // Worked example at height 15: lightingDistance = 3, so the gradient runs
                        // from y = 3 to y = 12. Rows 0 to 3 (height 4) are then filled flat with
                        // topLightColor and rows 12 to 14 with bottomDarkColor, leaving the
                        // gradient visible only in rows 4 to 11.
                        int lightingDistance = (int)(Height * 0.25f);//On the eague top and bottom that will be gradualy lighten
                        using (Brush brush = new LinearGradientBrush(new Point(0, lightingDistance), new Point(0, Height - lightingDistance), topLightColor, bottomDarkColor))
                            G2D.FillRectangle(brush, 0, 0, Width, Height);

                        using (Brush brush = new SolidBrush(topLightColor))
                            G2D.FillRectangle(brush, 0, 0, Width, (lightingDistance + 1));
                        using (Brush brush = new SolidBrush(bottomDarkColor))
                            G2D.FillRectangle(brush, 0, (Height - lightingDistance), Width, lightingDistance);
                    }
                }
                else if (_Down)								//Button is down
                {
                    // Reached whenever the button is pressed, even while hovering, because the
                    // hover branch needs _Down to be false. The top and left strips start from an
                    // opaque darker Color2 and the bottom and right strips from a lighter Color2,
                    // which reverses the normal edge shading.
                    G2D = null;
                    topLightColor = Utilities.GetStrongerColor(mColor1);
                    bottomDarkColor = Color2;
                    bottomCenterColor = Utilities.GetDarkerColor(bottomDarkColor);
                    Color lightedColor = Utilities.GetLighterColor(bottomDarkColor);
                    bottomDarkImage = new Bitmap(Width, 5);
                    using (G2D = Graphics.FromImage(bottomDarkImage))
                    using (Brush brush = new LinearGradientBrush(new Point(0, 0), new Point(0, 5), Color.FromArgb(0, bottomDarkColor), Color.FromArgb(250, lightedColor)))
                        G2D.FillRectangle(brush, 0, 0, Width, 5);

                    topLightImage = new Bitmap(Width, 5);
                    // This brush takes a Rectangle with vertical mode instead of two points; over
                    // a 5 row strip both forms run top to bottom.
                    using (G2D = Graphics.FromImage(topLightImage))
                    using (Brush brush = new LinearGradientBrush(new Rectangle(0, 0, Width, 5), Color.FromArgb(255, bottomCenterColor), Color.FromArgb(0, topLightColor), LinearGradientMode.Vertical))
                        G2D.FillRectangle(brush, 0, 0, Width, 5);

                    rightDarkImage = new Bitmap(5, Height);
                    using (G2D = Graphics.FromImage(rightDarkImage))
                    using (Brush brush = new LinearGradientBrush(new Point(0, 0), new Point(5, 0), Color.FromArgb(0, lightedColor), Color.FromArgb(250, lightedColor)))
                        G2D.FillRectangle(brush, 0, 0, 5, Height);

                    leftLightImage = new Bitmap(5, Height);
                    using (G2D = Graphics.FromImage(leftLightImage))
                    using (Brush brush = new LinearGradientBrush(new Point(0, 0), new Point(5, 0), Color.FromArgb(255, bottomCenterColor), Color.FromArgb(0, bottomCenterColor)))
                        G2D.FillRectangle(brush, 0, 0, 5, Height);

                    backgroundImage = new Bitmap(Width, Height);
                    using (G2D = Graphics.FromImage(backgroundImage))
                    {
                        // Same banding as the hover look: at height 15, flat top rows 0 to 3,
                        // gradient rows 4 to 11, flat bottom rows 12 to 14.
                        int lightingDistance = (int)(Height * 0.25f);
                        using (Brush brush = new LinearGradientBrush(new Point(0, lightingDistance), new Point(0, Height - lightingDistance), topLightColor, bottomDarkColor))
                            G2D.FillRectangle(brush, 0, 0, Width, Height);

                        using (Brush brush = new SolidBrush(topLightColor))
                            G2D.FillRectangle(brush, 0, 0, Width, (lightingDistance + 1));
                        using (Brush brush = new SolidBrush(bottomDarkColor))
                            G2D.FillRectangle(brush, 0, (Height - lightingDistance), Width, lightingDistance);
                    }
                }
                else				//Button is not down
                {
                    G2D = null;
                    // The normal look uses Color1 and Color2 unchanged. bottomDarkDarkColor, a
                    // darker Color2, shades the bottom and right edges.
                    topLightColor = mColor1;
                    bottomCenterColor = Utilities.GetLighterColor(mColor1);

                    bottomDarkColor = mColor2;
                    Color bottomDarkDarkColor = Utilities.GetDarkerColor(mColor2);
                    topLightImage = new Bitmap(Width, 5);
                    using (G2D = Graphics.FromImage(topLightImage))
                    using (Brush brush = new LinearGradientBrush(new Point(0, 0), new Point(0, 5), Color.FromArgb(200, bottomCenterColor), Color.FromArgb(0, topLightColor)))
                        G2D.FillRectangle(brush, 0, 0, Width, 5);

                    bottomDarkImage = new Bitmap(Width, 5);
                    using (G2D = Graphics.FromImage(bottomDarkImage))
                    using (Brush brush = new LinearGradientBrush(new Rectangle(0, 0, Width, 5), Color.FromArgb(0, bottomDarkColor), Color.FromArgb(255, bottomDarkDarkColor), LinearGradientMode.Vertical))
                        G2D.FillRectangle(brush, 0, 0, Width, 5);

                    leftLightImage = new Bitmap(5, Height);
                    using (G2D = Graphics.FromImage(leftLightImage))
                    using (Brush brush = new LinearGradientBrush(new Point(0, 0), new Point(5, 0), Color.FromArgb(70, bottomCenterColor), Color.FromArgb(0, bottomCenterColor)))
                        G2D.FillRectangle(brush, 0, 0, 5, Height);

                    rightDarkImage = new Bitmap(5, Height);
                    using (G2D = Graphics.FromImage(rightDarkImage))
                    using (Brush brush = new LinearGradientBrush(new Point(0, 0), new Point(5, 0), Color.FromArgb(0, bottomDarkDarkColor), Color.FromArgb(255, bottomDarkDarkColor)))
                        G2D.FillRectangle(brush, 0, 0, 5, Height);

                    backgroundImage = new Bitmap(Width, Height);
                    using (G2D = Graphics.FromImage(backgroundImage))
                    {
                        // The same banding as the other branches, but built from the unmodified
                        // style colors.
                        int lightingDistance = (int)(Height * 0.25f);//On the eague top and bottom that will be gradualy lighten
                        using (Brush brush = new LinearGradientBrush(new Point(0, lightingDistance), new Point(0, Height - lightingDistance), topLightColor, bottomDarkColor))
                            G2D.FillRectangle(brush, 0, 0, Width, Height);

                        using (Brush brush = new SolidBrush(topLightColor))
                            G2D.FillRectangle(brush, 0, 0, Width, (lightingDistance + 1));
                        using (Brush brush = new SolidBrush(bottomDarkColor))
                            G2D.FillRectangle(brush, 0, (Height - lightingDistance), Width, lightingDistance);
                    }
                }
            }
            else
            {
                G2D = null;
                // The disabled look ignores Color1, Color2 and the style and uses fixed light gray
                // to gray.
                topLightColor = Color.LightGray;
                bottomCenterColor = Utilities.GetLighterColor(topLightColor);

                bottomDarkColor = Color.Gray;
                Color bottomDarkDarkColor = Utilities.GetDarkerColor(bottomDarkColor);
                topLightImage = new Bitmap(Width, 5);
                using (G2D = Graphics.FromImage(topLightImage))
                using (Brush brush = new LinearGradientBrush(new Point(0, 0), new Point(0, 5), Color.FromArgb(200, bottomCenterColor), Color.FromArgb(0, topLightColor)))
                    G2D.FillRectangle(brush, 0, 0, Width, 5);

                bottomDarkImage = new Bitmap(Width, 5);
                using (G2D = Graphics.FromImage(bottomDarkImage))
                using (Brush brush = new LinearGradientBrush(new Rectangle(0, 0, Width, 5), Color.FromArgb(0, bottomDarkColor), Color.FromArgb(255, bottomDarkDarkColor), LinearGradientMode.Vertical))
                    G2D.FillRectangle(brush, 0, 0, Width, 5);

                leftLightImage = new Bitmap(5, Height);
                using (G2D = Graphics.FromImage(leftLightImage))
                using (Brush brush = new LinearGradientBrush(new Point(0, 0), new Point(5, 0), Color.FromArgb(70, bottomCenterColor), Color.FromArgb(0, bottomCenterColor)))
                    G2D.FillRectangle(brush, 0, 0, 5, Height);

                rightDarkImage = new Bitmap(5, Height);
                using (G2D = Graphics.FromImage(rightDarkImage))
                using (Brush brush = new LinearGradientBrush(new Point(0, 0), new Point(5, 0), Color.FromArgb(0, bottomDarkDarkColor), Color.FromArgb(255, bottomDarkDarkColor)))
                    G2D.FillRectangle(brush, 0, 0, 5, Height);

                backgroundImage = new Bitmap(Width, Height);
                using (G2D = Graphics.FromImage(backgroundImage))
                {
                    int lightingDistance = (int)(Height * 0.25f);//On the eague top and bottom that will be gradualy lighten
                    using (Brush brush = new LinearGradientBrush(new Point(0, lightingDistance), new Point(0, Height - lightingDistance), topLightColor, bottomDarkColor))
                        G2D.FillRectangle(brush, 0, 0, Width, Height);

                    using (Brush brush = new SolidBrush(topLightColor))
                        G2D.FillRectangle(brush, 0, 0, Width, (lightingDistance + 1));
                    using (Brush brush = new SolidBrush(bottomDarkColor))
                        G2D.FillRectangle(brush, 0, (Height - lightingDistance), Width, lightingDistance);
                }
            }

            // Composite order matters: background first, then the top, left, right and bottom
            // strips, so later strips cover earlier ones where they overlap at the corners. The
            // right strip sits at Width - 5 and the bottom strip at Height - 5.
            Graphics G2d = pevent.Graphics;
            G2d.DrawImage(backgroundImage, 0, 0, Width, Height);
            G2d.DrawImage(topLightImage, 0, 0, Width, topLightImage.Height);
            G2d.DrawImage(leftLightImage, 0, 0, leftLightImage.Width, Height);
            G2d.DrawImage(rightDarkImage, Width - rightDarkImage.Width, 0, rightDarkImage.Width, Height);
            G2d.DrawImage(bottomDarkImage, 0, Height - bottomDarkImage.Height, Width, bottomDarkImage.Height);
            // The temporary bitmaps are disposed right after drawing because each paint allocates
            // a new set.
            backgroundImage.Dispose();
            topLightImage.Dispose();
            leftLightImage.Dispose();
            rightDarkImage.Dispose();
            bottomDarkImage.Dispose();

            //Calculate Center
            SizeF size = G2d.MeasureString(Text, Font);
            // Width / 2 and Height / 2 are integer divisions; at 31 by 15 they give 15 and 7
            // before half the measured text size is subtracted.
            float textX = (Width / 2) - (size.Width / 2);
            float textY = (Height / 2) - (size.Height / 2);

            if (_Down)
            {
                // Pressed text shifts one pixel right and down. A 0.5 wide border in darker Color2
                // is drawn at Width - 1 by Height - 1 so its right and bottom sides stay inside
                // the control.
                textX += 1;
                textY += 1;
                using (Pen pen = new Pen(Utilities.GetDarkerColor(this.Color2), 0.5f))
                    G2d.DrawRectangle(pen, new Rectangle(0, 0, this.Width - 1, this.Height - 1));
            }
            // Hover draws the same border, so when the button is hovered while pressed the border
            // is drawn twice in the same place.
            if (_Hover == true)
                using (Pen pen = new Pen(Utilities.GetDarkerColor(this.Color2), 0.5f))
                    G2d.DrawRectangle(pen, new Rectangle(0, 0, this.Width - 1, this.Height - 1));

            // Enabled text uses the ForeColor just taken from the style; disabled text is always
            // drawn in gray.
            if (Enabled)
                using (Brush brush = new SolidBrush(ForeColor))
                    G2d.DrawString(Text, Font, brush, textX, textY);
            else
                G2d.DrawString(Text, Font, Brushes.Gray, textX, textY);
        }
        #endregion
    }
    #endregion
}
