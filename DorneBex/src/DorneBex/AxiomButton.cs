/*
 * A Windows Forms button that paints itself in one of two modes, chosen on each paint by whether
 * DefaultImage is set. In image mode it copies the part of the top form's background image that
 * lies under the button into a cached bitmap. It then draws one state image stretched over that
 * bitmap, picked from Checked, Undefined, Enabled and the hover and press flags, with a fallback
 * chain for each image left null. Without a default image it builds a gradient from Color1 and
 * Color2 with shaded five-pixel edge strips, a recolored focus frame and centered text. The mouse
 * overrides only set the hover and press flags that both modes read, and Style copies colors from
 * a named ColorStyle, locking the three color setters while a style other than None is held.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Design;

namespace DorneBex
{
    public class AxiomButton : Button
    {

        /// <summary>
        /// Checked takes priority over isUndefined when a state image is chosen: the undefined
        /// images are used only while the button is not checked.
        /// </summary>
        private bool isChk = false;
        /// <summary>
        /// Only image mode reads this flag; the gradient painting ignores it, and its setter does
        /// not call Refresh, so a change shows on the next paint.
        /// </summary>
        private bool isUndefined = false;
        /// <summary>
        /// flagOver is true while the pointer is over the control, set on enter and cleared on
        /// leave. flagDown is true while a mouse button is held.
        /// </summary>
        private bool flagOver = false;
        private bool flagDown = false;

        /// <summary>
        /// The eleven state images are drawn only when imageDefault is set; every other image may
        /// stay null, and the Get...Image helpers below substitute another image for each null one,
        /// ending at imageDefault.
        /// </summary>
        private Image imageDefault;
        private Image imageChecked;
        private Image imageOver;
        private Image imageDown;
        private Image imageDisabled;
        private Image imageCheckedDisabled;
        private Image imageCheckedOver;
        private Image imageCheckedDown;
        private Image imageUndefined;
        private Image imageUndefinedOver;
        private Image imageUndefinedDown;


        /// <summary>
        /// Gradient top color, bottom color and focus-frame color for gradient mode; these starting
        /// values hold until Style assigns a named style or the Color properties change them.
        /// </summary>
        private Color color1 = Color.FromArgb(139, 168, 93);
        private Color color2 = Color.FromArgb(44, 44, 44);
        private Color color3 = Color.FromArgb(255, 255, 255);
        /// <summary>
        /// _style starts as the name of the Default style, but style stays null until the Style
        /// setter runs, so until then the Color1 to Color3 setters accept new values.
        /// </summary>
        private string _style = ColorStyleManager.Inastance.GetStyle(ColorStyles.Default.ToString()).Name;
        /// <summary>
        /// The looked-up ColorStyle; null means either that no style has been assigned through the
        /// setter or that None was chosen, and both cases unlock the color setters.
        /// </summary>
        private ColorStyle style = null;

        /// <summary>
        /// Starts true so the first image-mode paint builds the background cache; OnLocationChanged
        /// and OnSizeChanged set it again because the cache is cut from the form image at this
        /// position and size.
        /// </summary>
        private bool backgroundStale = true;

        public AxiomButton()
            : base()
        {
            // UserPaint hands all drawing to OnPaint and Opaque skips the base background erase,
            // so every pixel must come from OnPaint, which is why image mode draws the cached form
            // background before the state image.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.Opaque, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            // Allowed only because SupportsTransparentBackColor was enabled above; assigning
            // Transparent without that style throws an ArgumentException.
            this.BackColor = Color.Transparent;
            this.ForeColor = Color.White;
        }
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Adds bit 0x20 to the extended window style; CreateParams is read when the window
                // handle is created, so the bit applies from creation on.
                cp.ExStyle |= 0x20;
                return cp;
            }
        }
        /// <summary>
        /// Setting Checked repaints at once through Refresh, so image mode switches to the checked
        /// image set immediately; gradient mode does not read this value.
        /// </summary>
        public bool Checked
        {
            get
            {
                return isChk;
            }
            set
            {
                isChk = value;
                Refresh();
            }
        }
        /// <summary>
        /// Hidden from the designer property grid by Browsable(false), so it can only be set from
        /// code.
        /// </summary>
        [Browsable(false)]
        public bool Undefined
        {
            get
            {
                return isUndefined;
            }
            set
            {
                isUndefined = value;
            }
        }
        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            // Set before the base call so any handler or repaint started from the base call
            // already sees the pressed state.
            this.flagDown = true;
            base.OnMouseDown(mevent);
        }
        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            // Cleared on release, so both modes fall back to the hover look if the pointer is
            // still over the button, or to the normal look otherwise.
            this.flagDown = false;
            base.OnMouseUp(mevent);
        }
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
        }
        protected override void OnMouseEnter(EventArgs e)
        {
            // While flagOver is true and flagDown is false, both modes draw the hover look.
            this.flagOver = true;
            base.OnMouseEnter(e);
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            // Leaving clears only hover; a held button keeps flagDown until it is released.
            this.flagOver = false;
            base.OnMouseLeave(e);
        }
        /// <summary>
        /// A non-null DefaultImage switches OnPaint to image mode and null switches it back to the
        /// drawn gradient; none of the image setters repaints, so new images appear on the next
        /// paint.
        /// </summary>
        public Image DefaultImage
        {
            get
            {
                return imageDefault;
            }
            set
            {
                imageDefault = value;
            }
        }

        public Image CheckedImage
        {
            get
            {
                return imageChecked;
            }
            set
            {
                imageChecked = value;
            }
        }

        public Image ImageOver
        {
            get
            {
                return imageOver;
            }
            set
            {
                imageOver = value;
            }
        }

        public Image ImageDown
        {
            get
            {
                return imageDown;
            }
            set
            {
                imageDown = value;
            }
        }

        public Image ImageDisabled
        {
            get
            {
                return imageDisabled;
            }
            set
            {
                imageDisabled = value;
            }
        }

        public Image CheckedImageDisabled
        {
            get
            {
                return imageCheckedDisabled;
            }
            set
            {
                imageCheckedDisabled = value;
            }
        }

        public Image CheckedImageOver
        {
            get
            {
                return imageCheckedOver;
            }
            set
            {
                imageCheckedOver = value;
            }
        }

        public Image CheckedImageDown
        {
            get
            {
                return imageCheckedDown;
            }
            set
            {
                imageCheckedDown = value;
            }
        }

        public Image UndefinedImage
        {
            get
            {
                return imageUndefined;
            }
            set
            {
                imageUndefined = value;
            }
        }

        public Image UndefinedImageOver
        {
            get
            {
                return imageUndefinedOver;
            }
            set
            {
                imageUndefinedOver = value;
            }
        }

        public Image UndefinedImageDown
        {
            get
            {
                return imageUndefinedDown;
            }
            set
            {
                imageUndefinedDown = value;
            }
        }
        /// <summary>
        /// Undefined chain: the down helper falls back to the over helper, which falls back to this
        /// one, which falls back to imageDefault. Example: with only UndefinedImage set, the
        /// pressed undefined state still shows UndefinedImage.
        /// </summary>
        private Image GetUndefinedImage()
        {
            if (this.imageUndefined == null)
            {
                return this.imageDefault;
            }
            return this.imageUndefined;
        }
        /// <summary>
        /// Uses UndefinedImageOver when set; otherwise whatever GetUndefinedImage yields.
        /// </summary>
        private Image GetUndefinedOverImage()
        {
            if (this.imageUndefinedOver == null)
            {
                return this.GetUndefinedImage();
            }
            return this.imageUndefinedOver;
        }
        /// <summary>
        /// Uses UndefinedImageDown when set; otherwise the hover result, so a missing down image
        /// shows the undefined hover image when one exists.
        /// </summary>
        private Image GetUndefinedDownImage()
        {
            if (this.imageUndefinedDown == null)
            {
                return this.GetUndefinedOverImage();
            }
            return this.imageUndefinedDown;
        }
        /// <summary>
        /// Order is checked-disabled, then checked, then disabled, then default, so a checked image
        /// outranks the plain disabled one: with only CheckedImage and ImageDisabled set, a
        /// disabled checked button shows CheckedImage.
        /// </summary>
        private Image GetCheckedDisabledImage()
        {
            if (this.imageCheckedDisabled == null)
            {
                if (this.imageChecked == null)
                {
                    if (this.imageDisabled == null)
                    {
                        return this.imageDefault;
                    }
                    else
                    {
                        return this.imageDisabled;
                    }
                }
                else
                {
                    return this.imageChecked;
                }
            }
            else
            {
                return this.imageCheckedDisabled;
            }
        }
        /// <summary>
        /// Order is checked-down, then checked, then down, then default; with only ImageDown set, a
        /// pressed checked button shows ImageDown because the checked images are all null.
        /// </summary>
        private Image GetCheckedDownImage()
        {
            if (this.imageCheckedDown == null)
            {
                if (this.imageChecked == null)
                {
                    if (this.imageDown == null)
                    {
                        return this.imageDefault;
                    }

                    return this.imageDown;
                }

                return this.imageChecked;

            }

            return this.imageCheckedDown;
        }
        /// <summary>
        /// Plain checked state falls back straight to imageDefault.
        /// </summary>
        private Image GetCheckedImage()
        {
            if (this.imageChecked == null)
            {
                return this.imageDefault;

            }

            return this.imageChecked;
        }
        /// <summary>
        /// Order is checked-over, then checked, then over, then default; the null test reads the
        /// ImageOver property, which returns the same imageOver field returned just after it.
        /// </summary>
        private Image GetCheckedOverImage()
        {
            if (this.imageCheckedOver == null)
            {
                if (this.imageChecked == null)
                {
                    if (this.ImageOver == null)
                    {
                        return this.imageDefault;

                    }

                    return this.imageOver;

                }

                return this.imageChecked;


            }

            return this.imageCheckedOver;
        }
        /// <summary>
        /// The unchecked helpers fall back one level only, straight to imageDefault.
        /// </summary>
        private Image GetDisabledImage()
        {
            if (this.imageDisabled == null)
            {
                return this.imageDefault;
            }
            return this.imageDisabled;
        }
        private Image GetDownImage()
        {
            if (this.imageDown == null)
            {
                return this.imageDefault;

            }

            return this.imageDown;

        }

        private Image GetOverImage()
        {
            if (this.imageOver == null)
            {
                return this.imageDefault;
            }

            return this.imageOver;
        }
        /// <summary>
        /// Draws the image-mode frame: the cached background at its natural size, then one state
        /// image stretched to Width by Height. Checked picks the checked set, Enabled picks
        /// disabled or not, then hover without press, press, or rest is chosen, and Undefined
        /// matters only in the unchecked enabled states.
        /// </summary>
        private void DrawStateImage(Graphics e)
        {
            // container stays null until PrepareBackground finds a form to copy from; until then
            // only the state image is drawn.
            if (this.container != null)
            {
                e.DrawImage(this.container, 0, 0);
            }



            if (Checked)
            {
                if (Enabled)
                {
                    // Hover counts only while no button is held; a press shows the down image even
                    // with the pointer over the button.
                    if (this.flagOver && !this.flagDown)
                    {
                        e.DrawImage(GetCheckedOverImage(), 0, 0, Width, Height);
                    }
                    else if (this.flagDown)
                    {
                        e.DrawImage(GetCheckedDownImage(), 0, 0, Width, Height);
                    }
                    else
                    {
                        e.DrawImage(GetCheckedImage(), 0, 0, Width, Height);
                    }
                }
                else
                {
                    // A disabled checked button ignores hover and press.
                    e.DrawImage(GetCheckedDisabledImage(), 0, 0, Width, Height);
                }
            }
            else
            {
                if (Enabled)
                {
                    if (this.flagOver && !this.flagDown)
                    {
                        if (this.Undefined)
                        {
                            e.DrawImage(GetUndefinedOverImage(), 0, 0, Width, Height);
                        }
                        else
                        {
                            e.DrawImage(GetOverImage(), 0, 0, Width, Height);
                        }
                    }
                    else
                    {
                        if (this.flagDown)
                        {
                            if (this.Undefined)
                            {
                                e.DrawImage(GetUndefinedDownImage(), 0, 0, Width, Height);
                            }
                            else
                            {
                                e.DrawImage(GetDownImage(), 0, 0, Width, Height);
                            }
                        }
                        else
                        {
                            if (this.Undefined)
                            {
                                e.DrawImage(GetUndefinedImage(), 0, 0, Width, Height);
                            }
                            else
                            {
                                // imageDefault is drawn directly; it is non-null here because
                                // OnPaint calls this method only in image mode.
                                e.DrawImage(this.imageDefault, 0, 0, Width, Height);
                            }
                        }
                    }
                }
                else
                {
                    // A disabled unchecked button uses the disabled image whatever Undefined,
                    // hover or press say.
                    e.DrawImage(GetDisabledImage(), 0, 0, Width, Height);
                }
            }
        }

        /// <summary>
        /// The setter stores and repaints only when no style is held or the held style is named
        /// None; under any other style the assigned value is dropped, so set Style to None before
        /// changing colors by hand.
        /// </summary>
        [Browsable(true)]
        [Category("Standard")]
        [Description("Gradient color 1, top color.")]
        public Color Color1
        {
            get
            {
                return this.color1;
            }
            set
            {

                if (this.style == null)
                {
                    this.color1 = value;
                    Refresh();
                }
                else if (this.style != null && this.style.Name == ColorStyles.None.ToString())
                {
                    this.color1 = value;
                    Refresh();
                }

            }
        }
        /// <summary>
        /// Bottom gradient color; same style lock as Color1. It also feeds the darker outline drawn
        /// on hover and press.
        /// </summary>
        [Category("Standard")]
        [Description("Gradient color 2, bottom color.")]
        [Browsable(true)]
        public Color Color2
        {
            get
            {
                return this.color2;
            }
            set
            {
                if (this.style == null)
                {
                    this.color2 = value;
                    Refresh();
                }
                else if (this.style != null && this.style.Name == ColorStyles.None.ToString())
                {
                    this.color2 = value;
                    Refresh();
                }

            }
        }
        /// <summary>
        /// Recolors the focus frame drawn in gradient mode while the button has focus; same style
        /// lock as Color1.
        /// </summary>
        [Browsable(true)]
        [Category("Standard")]
        [Description("Color for focused dots on button.")]
        public Color Color3
        {
            get
            {
                return this.color3;
            }
            set
            {
                if (this.style == null)
                {
                    this.color3 = value;
                    Refresh();
                }
                else if (this.style != null && this.style.Name == ColorStyles.None.ToString())
                {
                    this.color3 = value;
                    Refresh();
                }

            }
        }
        [Editor(typeof(Utilities.ComboBoxPropertyEditor), typeof(UITypeEditor))]
        [Description("Set colors from predefined color styles")]
        [Category("Standard")]
        [DisplayName("Color Style")]
        [Browsable(true)]
        public string Style
        {
            get
            {
                // Each read refreshes the static item list of the editor, so the designer's
                // drop-down offers the styles ColorStyleManager knows at that moment, shared by
                // every property using that editor.
                Utilities.ComboBoxPropertyEditor.ItemList = ColorStyleManager.Inastance.GetStyleList();

                return this._style;

            }
            set
            {
                // The name is kept even when it is None, so the getter reports None while style is
                // null.
                this._style = value;
                if (this._style != ColorStyles.None.ToString())
                {
                    // Any name other than None is looked up and its button colors and text color
                    // are written straight into color1, color2, color3 and ForeColor, bypassing
                    // the locked setters.
                    this.style = ColorStyleManager.Inastance.GetStyle(value);
                    this.color1 = ColorStyleManager.ToColor(this.style.ButtonColor1);
                    this.color2 = ColorStyleManager.ToColor(this.style.ButtonColor2);
                    this.color3 = ColorStyleManager.ToColor(this.style.ButtonFocusedColor);
                    this.ForeColor = ColorStyleManager.ToColor(this.style.ButtonTextColor);
                    Refresh();
                }
                else
                {
                    // Choosing None only unlocks the color setters; the colors copied from the
                    // previous style remain until changed, and no repaint happens here.
                    this.style = null;
                }

            }
        }
        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            // Moving changes which part of the form image lies under the button, so the cache is
            // recut on the next image-mode paint.
            this.backgroundStale = true;

        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // A new size needs a new container bitmap of matching Width and Height.
            this.backgroundStale = true;
        }


        /// <summary>
        /// Cached background for image mode, sized to the button and owned by this control; each
        /// rebuild disposes the previous bitmap before creating the next.
        /// </summary>
        private Bitmap container;
        /// <summary>
        /// Running offset from the top form's origin to this button, reset and accumulated on each
        /// rebuild.
        /// </summary>
        private Point MilocPoint;

        /// <summary>
        /// Rebuilds the cached background only while backgroundStale is set. The offset starts at this
        /// control's Location, and GetTopControl adds the Location of every ancestor below the top
        /// form. Example: a button at (10,20) in a panel at (100,50) on a form gives (110,70), and
        /// the form image is drawn at (-110,-70) so the pixel under the button lands at (0,0).
        /// </summary>
        private void PrepareBackground()
        {

            if (!this.backgroundStale)
            {
                return;
            }

            MilocPoint = new Point(this.Location.X, this.Location.Y);


            Control ctrlOwner = GetTopControl(Parent);

            // An AxiomForm supplies its ImageForTransparentControls; a plain Form is used only
            // when it has a BackgroundImage. With neither, container keeps its previous bitmap or
            // stays null, and the stale flag is still cleared below.
            if (ctrlOwner is AxiomForm)
            {

                AxiomForm af1 = ctrlOwner as AxiomForm;

                if (af1 != null)
                {
                    if (container != null)
                        container.Dispose();
                    container = new Bitmap(this.Width, this.Height);
                    // Drawing at the negative offset shifts the form image so only the region
                    // under the button falls inside the container bitmap; the rest lies outside it
                    // and is clipped.
                    using (Graphics grpCtrl = Graphics.FromImage(container))
                        grpCtrl.DrawImage(af1.ImageForTransparentControls, -MilocPoint.X, -MilocPoint.Y);
                }
            }
            else if (ctrlOwner is Form)
            {

                Form f = ctrlOwner as Form;

                if (f != null && f.BackgroundImage != null)
                {

                    if (container != null)
                        container.Dispose();
                    container = new Bitmap(this.Width, this.Height);
                    using (Graphics grpCtrl = Graphics.FromImage(container))
                        grpCtrl.DrawImage(f.BackgroundImage, -MilocPoint.X, -MilocPoint.Y);
                    

                }

            }

            // Cleared in every case, so no further rebuild happens until the next move or resize.
            this.backgroundStale = false;

        }

        /// <summary>
        /// Recurses to the top first, then on the way back adds the Location of each control that
        /// has a parent; the topmost control adds nothing and is returned only if it is a Form,
        /// otherwise null comes back and neither background branch applies.
        /// </summary>
        private Control GetTopControl(Control ctrl)
        {
            Control parent = null;
            if (ctrl.Parent != null)
            {
                parent = GetTopControl(ctrl.Parent);
                this.MilocPoint = new Point(this.MilocPoint.X + ctrl.Location.X, this.MilocPoint.Y + ctrl.Location.Y);
            }
            else if (ctrl is Form)
            {
                return ctrl;
            }

            return parent;
        }
        protected override void OnPaint(PaintEventArgs pevent)
        {

            // A set DefaultImage selects image mode; otherwise the button is drawn from Color1 and
            // Color2 on every paint, with nothing cached.
            if (DefaultImage != null)
            {
                PrepareBackground();
                DrawStateImage(pevent.Graphics);
            }
            else
            {
                Bitmap bmpUpperRoundEdge;
                Bitmap bmpLowerRoundEdge;
                Bitmap bmpLeftRoundEdge;
                Bitmap bmpRightRoundEdge;

                Bitmap bmp;

                // Four looks: hover without press, press, normal and disabled. Each branch builds
                // a full-size body bitmap and four five-pixel edge strips, which are composited
                // onto the control after the branches and then disposed.
                if (this.Enabled)
                {
                    if (this.flagOver && !this.flagDown)
                    {
                        Graphics graph_for_fulldarkline = null;
                        // Hover brightens the top: top is a stronger color1 and lighter a lighter
                        // version of it, used for the upper and left highlights, while the lower
                        // and right strips deepen toward a darker color2.
                        Color top = Utilities.GetStrongerColor(this.color1);
                        Color lighter = Utilities.GetLighterColor(top);

                        Color darker = this.color2;
                        Color stronger = Utilities.GetDarkerColor(this.color2);

                        bmpUpperRoundEdge = new Bitmap(this.Width, 5);
                        using (graph_for_fulldarkline = Graphics.FromImage(bmpUpperRoundEdge))
                        using (Brush brush = new LinearGradientBrush(new Point(0, 0), new Point(0, 5), Color.FromArgb(200, lighter), Color.FromArgb(0, top.R, top.G, top.B)))
                            graph_for_fulldarkline.FillRectangle(brush, 0, 0, this.Width, 5);

                        bmpLowerRoundEdge = new Bitmap(this.Width, 5);
                        using (graph_for_fulldarkline = Graphics.FromImage(bmpLowerRoundEdge))
                        using (Brush brush = new LinearGradientBrush(new Point(0, 0), new Point(0, 5), Color.FromArgb(0, darker), Color.FromArgb(255, stronger)))
                            graph_for_fulldarkline.FillRectangle(brush, 0, 0, this.Width, 5);

                        bmpLeftRoundEdge = new Bitmap(5, this.Height);
                        using (graph_for_fulldarkline = Graphics.FromImage(bmpLeftRoundEdge))
                        using (Brush brush = new LinearGradientBrush(new Point(0, 0), new Point(5, 0), Color.FromArgb(70, lighter), Color.FromArgb(0, lighter)))
                            graph_for_fulldarkline.FillRectangle(brush, 0, 0, 5, this.Height);

                        bmpRightRoundEdge = new Bitmap(5, this.Height);
                        using (graph_for_fulldarkline = Graphics.FromImage(bmpRightRoundEdge))
                        using (Brush brush = new LinearGradientBrush(new Point(0, 0), new Point(5, 0), Color.FromArgb(0, stronger), Color.FromArgb(255, stronger)))
                            graph_for_fulldarkline.FillRectangle(brush, 0, 0, 5, this.Height);

                        bmp = new Bitmap(this.Width, this.Height);
                        using (graph_for_fulldarkline = Graphics.FromImage(bmp))
                        {
                            // y is a quarter of the height, truncated: Height 40 gives y = 10, so
                            // the body is solid top color in rows 0 to 10, a gradient from row 10
                            // to row 30, and solid bottom color in rows 30 to 39; Height 30 gives
                            // 7.5, truncated to 7.
                            int y = (int)Convert.ToSingle(this.Height * 0.25F);
                            // A LinearGradientBrush tiles beyond its start and end points by
                            // default, so the two solid bands drawn next cover the rows above y
                            // and from Height minus y down with exact colors.
                            using (Brush brush = new LinearGradientBrush(new Point(0, y), new Point(0, this.Height - y), top, darker))
                                graph_for_fulldarkline.FillRectangle(brush, 0, 0, this.Width, this.Height);
                            using (Brush brush = new SolidBrush(top))
                                graph_for_fulldarkline.FillRectangle(brush, 0, 0, this.Width, y + 1);
                            using (Brush brush = new SolidBrush(darker))
                                graph_for_fulldarkline.FillRectangle(brush, 0, this.Height - y, this.Width, y);
                        }

                    }
                    else if (this.flagDown)
                    {
                        Graphics graph_for_fulldarkline;
                        
                        // Pressed look: the body runs from a stronger color1 to color2, and the
                        // upper and left strips are shaded dark while the lower and right strips
                        // are lightened, the reverse of the normal edges.
                        Color stronger = Utilities.GetStrongerColor(this.color1);

                        Color darker = this.color2;
                        darker = Utilities.GetDarkerColor(this.color2);
                        Color lighter = Utilities.GetLighterColor(this.color2);
                        //down
                        bmpLowerRoundEdge = new Bitmap(this.Width, 5);
                        using (graph_for_fulldarkline = Graphics.FromImage(bmpLowerRoundEdge))
                        using (Brush brush = new LinearGradientBrush(new Point(0, 0), new Point(0, 5), Color.FromArgb(0, this.color2), Color.FromArgb(250, lighter)))
                            graph_for_fulldarkline.FillRectangle(brush, 0, 0, this.Width, 5);

                        //up
                        bmpUpperRoundEdge = new Bitmap(this.Width, 5);
                        using (graph_for_fulldarkline = Graphics.FromImage(bmpUpperRoundEdge))
                        using (Brush brush = new LinearGradientBrush(new Rectangle(0, 0, Width, 5), Color.FromArgb(255, darker), Color.FromArgb(0, stronger), LinearGradientMode.Vertical))
                            graph_for_fulldarkline.FillRectangle(brush, 0, 0, Width, 5);

                        //right
                        bmpRightRoundEdge = new Bitmap(5, this.Height);
                        using (graph_for_fulldarkline = Graphics.FromImage(bmpRightRoundEdge))
                        using (Brush brush = new LinearGradientBrush(new Point(0, 0), new Point(5, 0), Color.FromArgb(0, lighter), Color.FromArgb(250, lighter)))
                            graph_for_fulldarkline.FillRectangle(brush, 0, 0, 5, this.Height);

                        //left
                        bmpLeftRoundEdge = new Bitmap(5, this.Height);
                        using (graph_for_fulldarkline = Graphics.FromImage(bmpLeftRoundEdge))
                        using (Brush brush = new LinearGradientBrush(new Point(0, 0), new Point(5, 0), Color.FromArgb(255, darker), Color.FromArgb(0, darker)))
                            graph_for_fulldarkline.FillRectangle(brush, 0, 0, 5, this.Height);

                        //background
                        bmp = new Bitmap(this.Width, this.Height);
                        using (graph_for_fulldarkline = Graphics.FromImage(bmp))
                        {
                            int y = (int)Convert.ToSingle(Height * 0.25F);
                        
                            using (Brush brush = new LinearGradientBrush(new Point(0, y), new Point(0, this.Height - y), stronger, this.color2))
                                graph_for_fulldarkline.FillRectangle(brush, 0, 0, Width, Height);
                            using (Brush brush = new SolidBrush(stronger))
                                graph_for_fulldarkline.FillRectangle(brush, 0, 0, this.Width, y + 1);
                            using (Brush brush = new SolidBrush(this.color2))
                                graph_for_fulldarkline.FillRectangle(brush, 0, this.Height - y, this.Width, y);
                        }

                    }
                    else
                    {
                        Graphics graph_for_fulldarkline;
                        // Normal look: the body runs from Color1 to color2; the upper and left
                        // strips fade from a lighter color1 highlight and the lower and right
                        // strips fade in a darker color2.
                        Color lighter = Color1;

                        Color stronger = Utilities.GetLighterColor(this.color1);
                        Color darker = Utilities.GetDarkerColor(this.color2);

                        bmpUpperRoundEdge = new Bitmap(this.Width, 5);
                        using (graph_for_fulldarkline = Graphics.FromImage(bmpUpperRoundEdge))
                        using (Brush brush = new LinearGradientBrush(new Point(0, 0), new Point(0, 5), Color.FromArgb(200, stronger), Color.FromArgb(0, lighter)))
                            graph_for_fulldarkline.FillRectangle(brush, 0, 0, this.Width, 5);

                        bmpLowerRoundEdge = new Bitmap(this.Width, 5);
                        using (graph_for_fulldarkline = Graphics.FromImage(bmpLowerRoundEdge))
                        using (Brush brush = new LinearGradientBrush(new Rectangle(0, 0, Width, 5), Color.FromArgb(0, this.color2), Color.FromArgb(255, darker), LinearGradientMode.Vertical))
                            graph_for_fulldarkline.FillRectangle(brush, 0, 0, Width, 5);

                        bmpLeftRoundEdge = new Bitmap(5, this.Height);
                        using (graph_for_fulldarkline = Graphics.FromImage(bmpLeftRoundEdge))
                        using (Brush brush = new LinearGradientBrush(new Point(0, 0), new Point(5, 0), Color.FromArgb(70, stronger), Color.FromArgb(0, stronger)))
                            graph_for_fulldarkline.FillRectangle(brush, 0, 0, 5, this.Height);

                        bmpRightRoundEdge = new Bitmap(5, this.Height);
                        using (graph_for_fulldarkline = Graphics.FromImage(bmpRightRoundEdge))
                        using (Brush brush = new LinearGradientBrush(new Point(0, 0), new Point(5, 0), Color.FromArgb(0, darker), Color.FromArgb(255, darker)))
                            graph_for_fulldarkline.FillRectangle(brush, 0, 0, 5, this.Height);

                        bmp = new Bitmap(this.Width, this.Height);
                        using (graph_for_fulldarkline = Graphics.FromImage(bmp))
                        {
                            int y = (int)Convert.ToSingle(this.Height * 0.25F);
                            using (Brush brush = new LinearGradientBrush(new Point(0, y), new Point(0, this.Height - y), lighter, this.color2))
                                graph_for_fulldarkline.FillRectangle(brush, 0, 0, this.Width, this.Height);
                            using (Brush brush = new SolidBrush(lighter))
                                graph_for_fulldarkline.FillRectangle(brush, 0, 0, this.Width, y + 1);
                            using (Brush brush = new SolidBrush(this.color2))
                                graph_for_fulldarkline.FillRectangle(brush, 0, this.Height - y, this.Width, y);
                        }

                    }
                }
                else
                {
                    //Disable
                    Graphics graph_for_fulldarkline = null;
                    // Disabled ignores Color1, Color2 and the style and uses fixed gray tones,
                    // with the same strip layout as the normal look.
                    Color lighter = Color.LightGray;
                    lighter = Utilities.GetLighterColor(lighter);

                    Color stronger = Color.Gray;
                    Color darker = Utilities.GetDarkerColor(stronger);

                    bmpUpperRoundEdge = new Bitmap(this.Width, 5);
                    using (graph_for_fulldarkline = Graphics.FromImage(bmpUpperRoundEdge))
                    using (Brush brush = new LinearGradientBrush(new Point(0, 0), new Point(0, 5), Color.FromArgb(200, lighter), Color.FromArgb(0, Color.LightGray)))
                        graph_for_fulldarkline.FillRectangle(brush, 0, 0, this.Width, 5);

                    bmpLowerRoundEdge = new Bitmap(this.Width, 5);
                    using (graph_for_fulldarkline = Graphics.FromImage(bmpLowerRoundEdge))
                    using (Brush brush = new LinearGradientBrush(new Rectangle(0, 0, Width, 5), Color.FromArgb(0, Color.Gray), Color.FromArgb(255, darker), LinearGradientMode.Vertical))
                        graph_for_fulldarkline.FillRectangle(brush, 0, 0, Width, 5);

                    bmpLeftRoundEdge = new Bitmap(5, this.Height);
                    using (graph_for_fulldarkline = Graphics.FromImage(bmpLeftRoundEdge))
                    using (Brush brush = new LinearGradientBrush(new Point(0, 0), new Point(5, 0), Color.FromArgb(70, lighter), Color.FromArgb(0, lighter)))
                        graph_for_fulldarkline.FillRectangle(brush, 0, 0, 5, this.Height);

                    bmpRightRoundEdge = new Bitmap(5, this.Height);
                    using (graph_for_fulldarkline = Graphics.FromImage(bmpRightRoundEdge))
                    using (Brush brush = new LinearGradientBrush(new Point(0, 0), new Point(5, 0), Color.FromArgb(0, darker), Color.FromArgb(255, darker)))
                        graph_for_fulldarkline.FillRectangle(brush, 0, 0, 5, this.Height);

                    bmp = new Bitmap(this.Width, this.Height);
                    using (graph_for_fulldarkline = Graphics.FromImage(bmp))
                    {
                        int y = (int)Convert.ToSingle(this.Height * 0.25F);
                        using (Brush brush = new LinearGradientBrush(new Point(0, y), new Point(0, this.Height - y), Color.LightGray, Color.Gray))
                            graph_for_fulldarkline.FillRectangle(brush, 0, 0, this.Width, this.Height);
                        using (Brush brush = new SolidBrush(Color.LightGray))
                            graph_for_fulldarkline.FillRectangle(brush, 0, 0, this.Width, y + 1);
                        using (Brush brush = new SolidBrush(Color.Gray))
                            graph_for_fulldarkline.FillRectangle(brush, 0, this.Height - y, this.Width, y);
                    }
                }

                // Compositing order is body, then upper, left, right and lower strips, each
                // alpha-blended over the earlier layers, so at the corners the later strips sit on
                // top; the right and lower strips are placed five pixels in from the far edges.
                Graphics grp = pevent.Graphics;
                grp.DrawImage(bmp, 0, 0, this.Width, this.Height);
                grp.DrawImage(bmpUpperRoundEdge, 0, 0, this.Width, bmpUpperRoundEdge.Height);
                grp.DrawImage(bmpLeftRoundEdge, 0, 0, bmpLeftRoundEdge.Width, this.Height);
                grp.DrawImage(bmpRightRoundEdge, this.Width - bmpRightRoundEdge.Width, 0, bmpRightRoundEdge.Width, this.Height);
                grp.DrawImage(bmpLowerRoundEdge, 0, this.Height - bmpLowerRoundEdge.Height, this.Width, bmpLowerRoundEdge.Height);
                // These bitmaps are created anew on every gradient paint, so they are disposed
                // here once drawn.
                bmp.Dispose();
                bmpUpperRoundEdge.Dispose();
                bmpLeftRoundEdge.Dispose();
                bmpRightRoundEdge.Dispose();
                bmpLowerRoundEdge.Dispose();

                // ReplacePictureColor is given a clone of the resource frame bitmap and its
                // result, recolored with Color3, is stretched over the control and disposed by the
                // using block after drawing.
                if (this.Focused)
                {
                    using (Bitmap framed = Utilities.ReplacePictureColor(ImageResources.ButtonFramed().Clone() as Bitmap, this.Color3))
                        grp.DrawImage(
                            framed,
                            0,
                            0,
                            Width,
                            Height);
                }

                // Text is centered with Width / 2 and Height / 2 in integer division: Width 75 and
                // a measured text width of 40 give 37 minus 20 = 17 as the left edge.
                SizeF txtsize = grp.MeasureString(Text, Font);
                float f_sizeW = this.Width / 2 - txtsize.Width / 2;
                float f_sizeH = this.Height / 2 - txtsize.Height / 2;
                // Pressing shifts the text one pixel right and down and draws an outline one pixel
                // inside the edge in a darker Color2; hover draws the same outline.
                if (this.flagDown == true)
                {
                    f_sizeW = f_sizeW + 1;
                    f_sizeH = f_sizeH + 1;
                    using (Pen pen = new Pen(Utilities.GetDarkerColor(this.Color2), 0.5f))
                        grp.DrawRectangle(pen, new Rectangle(0, 0, this.Width - 1, this.Height - 1));
                }
                if (this.flagOver == true)
                {
                    using (Pen pen = new Pen(Utilities.GetDarkerColor(this.Color2), 0.5f))
                        grp.DrawRectangle(pen, new Rectangle(0, 0, this.Width - 1, this.Height - 1));
                }

                // Enabled text uses ForeColor, which a named style sets; disabled text is always
                // gray.
                if (this.Enabled)
                {
                    using (Brush brush = new SolidBrush(ForeColor))
                        grp.DrawString(Text, Font, brush, f_sizeW, f_sizeH);
                }
                else
                {
                    grp.DrawString(Text, Font, Brushes.Gray, f_sizeW, f_sizeH);
                }
            }

        }

    }

}
