/*
 * Draws and drives one button of a custom-drawn scroll bar: an up or down arrow, or a draggable
 * thumb, painted at PositionX/PositionY onto a Graphics the caller supplies. The host passes
 * pointer input to CheckMouseOver, which does the hover hit test and the thumb drag clamped to
 * ScrollMin..ScrollMax, and to SetMouseDown, which handles press and release. Together they move
 * State between Normal, Over and Down, and Disabled blocks both. Arrow buttons raise Down from a
 * repeating timer while held and Click on release, while the thumb raises Scroll on each drag
 * move. Draw rebuilds five gradient layers for the current State on every call and stacks a glyph
 * on top; the layers use Color1/Color2, or fixed grays when disabled, and the designer can set
 * those colors from a named style.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Timers;
using StyledControls;

#endregion

namespace DorneBex {
    public class ScrollBarButton : System.Windows.Forms.Control {
        /// <summary>
        /// Raised only from the repeat timer, every 70 ms while an arrow button stays pressed; the
        /// first one comes one interval after the press, not at the press itself. Handlers run on a
        /// thread-pool thread, because the timer has no SynchronizingObject set.
        /// </summary>
        public event EventHandler Down;

        /// <summary>
        /// Hides Control.Click. SetMouseDown raises it when a pressed arrow button is released,
        /// wherever the pointer is at that moment, and never for the thumb. Subscribers to the base
        /// Control.Click don't receive it.
        /// </summary>
        public new event EventHandler Click;

        /// <summary>
        /// Raised by CheckMouseOver on every pointer move while the thumb is held, including moves
        /// where the position stays pinned at a limit.
        /// </summary>
        public event EventHandler Scroll;

        /// <summary>
        /// A System.Timers timer, not the Forms one, that repeats Down; only SetMouseDown starts
        /// and stops it, and only for non-thumb buttons.
        /// </summary>
        private Timer CustomScroll;

        private Color mColor1;

        private Color mColor2;

        private string mStyle;

        /// <summary>
        /// True outside the designer; it decides whether assigning Style also copies that style's
        /// colors.
        /// </summary>
        private bool atRuntime;

        /// <summary>
        /// mX and mY are the top-left corner in the coordinate space of the Graphics passed to
        /// Draw, and CheckMouseOver compares mouse coordinates against them in that same space.
        /// </summary>
        private int mX;

        private int mY;

        private int mWidth;

        private int mHeight;

        /// <summary>
        /// Inclusive limits for mY while the thumb is dragged. They bound the thumb's top edge, not
        /// its bottom.
        /// </summary>
        private int mScrollMin;

        private int mScrollMax;

        private ButtonType mType;

        private ButtonState mState;

        /// <summary>
        /// The pointer y that the next drag step is measured from; it is refreshed on every hover
        /// move and on each drag step that isn't clamped.
        /// </summary>
        private int yClick;

        /// <summary>
        /// The five layers built by the Make* methods. mButtonMiddle is assigned last in each of
        /// them, so DisposeImages tests only that field.
        /// </summary>
        private Image mButtonDarkLeftRightBorder;

        private Image mButtonDarkBottomBorder;

        private Image mButtonDarkRightLeftBorder;

        private Image mButtonDarkTopBorder;

        private Image mButtonMiddle;

        /// <summary>
        /// The glyph layer: the thumb image from ImageResources for Scroller, or a full-size bitmap
        /// with a centered arrow for the other types. DisposeImages doesn't touch it.
        /// </summary>
        private Image mButtonImage;

        public ScrollBarButton() {
            mColor1 = Color.FromArgb(44, 44, 44);
            mColor2 = Color.FromArgb(139, 168, 93);
            // Only the default style's name is kept. The starting colors above are set directly,
            // and they change only when Style is assigned in the designer or Color1/Color2 are
            // set.
            mStyle = ColorStyleManager.Inastance.GetStyle("Axiom Classic").Name;
            mWidth = 20;
            mHeight = 20;
            mScrollMin = 20;
            mScrollMax = 100;

            // LicenseManager reports DesignTime while a designer creates the control, so atRuntime
            // stays false there.
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime) {
                atRuntime = true;
            }

            // The timer is created stopped. AutoReset defaults to true, so once started it keeps
            // firing every 70 ms until SetMouseDown stops it.
            this.CustomScroll = new Timer();
            this.CustomScroll.Interval = 70d;
            this.CustomScroll.Elapsed += new ElapsedEventHandler(this.CustomScroll_Tick);
        }

        [Description("Gradient color 1, top color."), Category("Custom"), Browsable(true)]
        public Color Color1 {
            get { return this.mColor1; }
            // No repaint is triggered. The value takes effect on the next Draw, which rebuilds the
            // layers from it; the same holds for Color2.
            set { this.mColor1 = value; }
        }

        [Description("Gradient color 2, bottom color."), Category("Custom"), Browsable(true)]
        public Color Color2 {
            get { return this.mColor2; }
            set { this.mColor2 = value; }
        }

        [DisplayName("Color Style"),
         Editor(typeof (Utilities.ComboBoxPropertyEditor), typeof (System.Drawing.Design.UITypeEditor)), Category("Custom"),
         Browsable(true), Description("Set colors from predefined color styles")]
        public string Style {
            get {
                // Refreshing the editor's shared item list on each read keeps the designer's
                // drop-down in step with the style manager's current styles.
                Utilities.ComboBoxPropertyEditor.ItemList = ColorStyleManager.Inastance.GetStyleList();
                return mStyle;
            }
            set {
                // Only in the designer does choosing a style overwrite Color1 and Color2 with its
                // button colors. At runtime just the name is stored and the current colors stay.
                if (!this.atRuntime) {
                    mStyle = value;
                    ColorStyle style = null;
                    style = ColorStyleManager.Inastance.GetStyle(value);
                    this.mColor1 = ColorStyleManager.ToColor(style.ButtonColor1);
                    this.mColor2 = ColorStyleManager.ToColor(style.ButtonColor2);
                } else {
                    mStyle = value;
                }
            }
        }

        /// <summary>
        /// Only forwards the elapse to Down, so the repeated action lives entirely in the
        /// subscriber.
        /// </summary>
        private void CustomScroll_Tick(object sender, ElapsedEventArgs e) {
            if (this.Down != null) {
                this.Down(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Chains to the default constructor first, so the timer, colors and limits exist before
        /// these values are set. Height stays 20 and the x position stays 0.
        /// </summary>
        public ScrollBarButton(int y, int width, ButtonType type, ButtonState state) : this() {
            mY = y;
            mWidth = width;
            mType = type;
            mState = state;
        }

        public int PositionX {
            get { return mX; }
            set { mX = value; }
        }

        public int PositionY {
            get { return mY; }
            set { mY = value; }
        }

        /// <summary>
        /// Hides Control.Width, as Height below hides Control.Height. The drawing and hit-test code
        /// read these fields, never the control's own bounds.
        /// </summary>
        public int Width {
            get { return mWidth; }
            set { mWidth = value; }
        }

        public int Height {
            get { return mHeight; }
            set { mHeight = value; }
        }

        public int ScrollMin {
            get { return mScrollMin; }
            set { mScrollMin = value; }
        }

        public int ScrollMax {
            get { return mScrollMax; }
            set { mScrollMax = value; }
        }

        public ButtonType Type {
            get { return mType; }
            set { mType = value; }
        }

        public ButtonState State {
            get { return mState; }
            set { mState = value; }
        }

        /// <summary>
        /// The host calls this on each pointer move. A pressed arrow button ignores moves entirely,
        /// so its State stays Down until release even after the pointer leaves it.
        /// </summary>
        public void CheckMouseOver(int mouseX, int mouseY) {
            if (this.State != ButtonState.Disabled) {
                if (this.State == ButtonState.Down) {
                    if (this.Type == ButtonType.Scroller) {
                        // Drag example: mY 90, mScrollMax 100, yClick 50. Mouse at 55 gives step
                        // 5, so mY becomes 95 and yClick 55. Mouse at 65 gives step 10, and 105 is
                        // over the limit, so mY becomes 100 while yClick stays 55. The thumb then
                        // stays at 100 until the pointer's y drops below 55.
                        int step = mouseY - yClick;
                        if (mY + step < mScrollMin) {
                            mY = mScrollMin;
                        } else if (mY + step > mScrollMax) {
                            mY = mScrollMax;
                        } else {
                            mY += step;
                            yClick = mouseY;
                        }

                        // Raised even when the step was clamped, so a held thumb sitting at a
                        // limit still notifies on each move.
                        if (this.Scroll != null) {
                            this.Scroll(this, EventArgs.Empty);
                        }
                    }
                } else {
                    // Inclusive on both edges: with mX 0 and Width 20, any x from 0 to 20 counts
                    // as over, which is 21 pixels in all.
                    if (mouseX >= mX && mouseX <= mX + Width && mouseY >= mY && mouseY <= mY + Height) {
                        State = ButtonState.Over;
                        // Recording y while hovering means the first drag step after a press is
                        // measured from the last hover position.
                        this.yClick = mouseY;
                    } else {
                        State = ButtonState.Normal;
                    }
                }
            }
        }

        /// <summary>
        /// downState true means the button went down, false that it came up. A press counts only
        /// from Over, so the host must have called CheckMouseOver at the press point first. A
        /// release counts only from Down.
        /// </summary>
        public void SetMouseDown(bool downState) {
            if (this.State != ButtonState.Disabled) {
                if (downState && State == ButtonState.Over) {
                    State = ButtonState.Down;
                    if (this.Type != ButtonType.Scroller) {
                        if (this.CustomScroll != null) {
                            // Arrow buttons start auto-repeat here. Down arrives later through the
                            // timer, not from this call.
                            this.CustomScroll.Start();
                        }
                    }
                } else if (!downState && State == ButtonState.Down) {
                    // Release always lands on Normal, even with the pointer still over the button;
                    // the next CheckMouseOver sets Over again.
                    State = ButtonState.Normal;
                    if (this.Type != ButtonType.Scroller) {
                        if (this.Click != null) {
                            this.Click(this, EventArgs.Empty);
                        }

                        // Stopping here ends auto-repeat. The thumb never started the timer, so
                        // releasing it only ends the drag, with no Click.
                        if (this.CustomScroll != null) {
                            this.CustomScroll.Stop();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing on the first call, before any layers exist. Otherwise it disposes all five,
        /// because mButtonMiddle is only ever set together with the other four.
        /// </summary>
        private void DisposeImages() {
            if (this.mButtonMiddle != null) {
                this.mButtonDarkTopBorder.Dispose();
                this.mButtonDarkBottomBorder.Dispose();
                this.mButtonDarkLeftRightBorder.Dispose();
                this.mButtonDarkRightLeftBorder.Dispose();
                this.mButtonMiddle.Dispose();
            }
        }

        /// <summary>
        /// Each Make*Images method builds the five layers for one state. A top highlight and left
        /// edge fade from a lighter c1 to transparent over 5 px, a right and bottom edge fade in to
        /// an opaque darker c2, and the middle holds the gradient. New bitmaps are allocated on
        /// every call, and the previous ones are disposed.
        /// </summary>
        private void MakeNormalImages() {
            // Each Draw in the Normal state comes through here, so all five bitmaps are recreated
            // on every paint.
            DisposeImages();
            Graphics gr = null;
            Color c1 = this.mColor1;
            Color c1Lighter = Utilities.GetLighterColor(c1);
            Color c2 = this.mColor2;
            Color c2Darker = Utilities.GetDarkerColor(c2);

            // Top highlight: the lighter first color at alpha 200 on row 0, fading to alpha 0 by
            // row 5.
            this.mButtonDarkTopBorder = new System.Drawing.Bitmap(this.Width, 5);
            using (gr = System.Drawing.Graphics.FromImage(this.mButtonDarkTopBorder))
            using (Brush brush = new System.Drawing.Drawing2D.LinearGradientBrush(new Point(0, 0), new Point(0, 5),
                Color.FromArgb(200, c1Lighter),
                Color.FromArgb(0, c1)))
                gr.FillRectangle(brush, 0, 0, this.Width, 5);

            this.mButtonDarkBottomBorder = new System.Drawing.Bitmap(this.Width, 5);
            using (gr = System.Drawing.Graphics.FromImage(this.mButtonDarkBottomBorder))
            using (Brush brush = new System.Drawing.Drawing2D.LinearGradientBrush(new System.Drawing.Rectangle(0, 0, this.Width, 5),
                Color.FromArgb(0, c2), Color.FromArgb(255, c2Darker),
                System.Drawing.Drawing2D.LinearGradientMode.Vertical))
                gr.FillRectangle(brush, 0, 0, this.Width, 5);

            // LeftRight is the left edge: a faint alpha 70 highlight at x 0 that fades out by x 5.
            this.mButtonDarkLeftRightBorder = new System.Drawing.Bitmap(5, this.Height);
            using (gr = System.Drawing.Graphics.FromImage(this.mButtonDarkLeftRightBorder))
            using (Brush brush = new System.Drawing.Drawing2D.LinearGradientBrush(new System.Drawing.Point(0, 0),
                new System.Drawing.Point(5, 0), Color.FromArgb(70, c1Lighter), Color.FromArgb(0, c1Lighter)))
                gr.FillRectangle(brush, 0, 0, 5, this.Height);

            // RightLeft is the right edge: transparent at x 0, rising to an opaque darker second
            // color at x 5. Draw places it at mX + Width - 5, so its darkest column lands on the
            // button's outer right side.
            this.mButtonDarkRightLeftBorder = new System.Drawing.Bitmap(5, this.Height);
            using (gr = System.Drawing.Graphics.FromImage(this.mButtonDarkRightLeftBorder))
            using (Brush brush = new System.Drawing.Drawing2D.LinearGradientBrush(new System.Drawing.Point(0, 0),
                new System.Drawing.Point(5, 0), Color.FromArgb(0, c2Darker), Color.FromArgb(255, c2Darker)))
                gr.FillRectangle(brush, 0, 0, 5, this.Height);

            this.mButtonMiddle = new System.Drawing.Bitmap(this.Width, this.Height);
            using (gr = System.Drawing.Graphics.FromImage(this.mButtonMiddle))
            {
                // With Height 20, m is 5. The gradient runs from row 5 to row 15, solid c1 then
                // covers rows 0 to 5 and solid c2 covers rows 15 to 19, which leaves the blend
                // visible in rows 6 to 14.
                int m = (int) (this.Height * 0.25f);
                using (Brush brush = new System.Drawing.Drawing2D.LinearGradientBrush(new System.Drawing.Point(0, m),
                    new System.Drawing.Point(0, Height - m), c1, c2))
                    gr.FillRectangle(brush, 0, 0, this.Width, this.Height);

                // The solid bands are needed because a LinearGradientBrush tiles by default beyond
                // its two points; without them the blend would repeat above row m and below Height
                // - m.
                using (Brush brush = new SolidBrush(c1))
                    gr.FillRectangle(brush, 0, 0, this.Width, m + 1);
                using (Brush brush = new SolidBrush(c2))
                    gr.FillRectangle(brush, 0, this.Height - m, this.Width, m);
            }
        }

        private void MakeOverImages() {
            DisposeImages();
            Graphics gr = null;
            // This is the only difference from the Normal layers: the first color is strengthened,
            // and the top highlight and the middle gradient follow it.
            Color c1 = Utilities.GetStrongerColor(this.mColor1);
            Color c1Lighter = Utilities.GetLighterColor(c1);
            Color c2 = this.mColor2;
            Color c2Darker = Utilities.GetDarkerColor(c2);

            this.mButtonDarkTopBorder = new System.Drawing.Bitmap(this.Width, 5);
            using (gr = System.Drawing.Graphics.FromImage(this.mButtonDarkTopBorder))
            using (Brush brush = new System.Drawing.Drawing2D.LinearGradientBrush(new System.Drawing.Point(0, 0),
                new System.Drawing.Point(0, 5), Color.FromArgb(200, c1Lighter), Color.FromArgb(0, c1)))
                gr.FillRectangle(brush, 0, 0, this.Width, 5);

            this.mButtonDarkBottomBorder = new System.Drawing.Bitmap(this.Width, 5);
            using (gr = System.Drawing.Graphics.FromImage(this.mButtonDarkBottomBorder))
            using (Brush brush = new System.Drawing.Drawing2D.LinearGradientBrush(new System.Drawing.Point(0, 0),
                new System.Drawing.Point(0, 5), Color.FromArgb(0, c2), Color.FromArgb(255, c2Darker)))
                gr.FillRectangle(brush, 0, 0, this.Width, 5);

            this.mButtonDarkLeftRightBorder = new System.Drawing.Bitmap(5, this.Height);
            using (gr = System.Drawing.Graphics.FromImage(this.mButtonDarkLeftRightBorder))
            using (Brush brush = new System.Drawing.Drawing2D.LinearGradientBrush(new System.Drawing.Point(0, 0),
                new System.Drawing.Point(5, 0), Color.FromArgb(70, c1Lighter), Color.FromArgb(0, c1Lighter)))
                gr.FillRectangle(brush, 0, 0, 5, this.Height);

            this.mButtonDarkRightLeftBorder = new System.Drawing.Bitmap(5, this.Height);
            using (gr = System.Drawing.Graphics.FromImage(this.mButtonDarkRightLeftBorder))
            using (Brush brush = new System.Drawing.Drawing2D.LinearGradientBrush(new System.Drawing.Point(0, 0),
                new System.Drawing.Point(5, 0), Color.FromArgb(0, c2Darker), Color.FromArgb(255, c2Darker)))
                gr.FillRectangle(brush, 0, 0, 5, this.Height);

            this.mButtonMiddle = new System.Drawing.Bitmap(this.Width, this.Height);
            using (gr = System.Drawing.Graphics.FromImage(this.mButtonMiddle))
            {
                int m = (int) (this.Height * 0.25f);
                using (Brush brush = new System.Drawing.Drawing2D.LinearGradientBrush(new System.Drawing.Point(0, m),
                    new System.Drawing.Point(0, this.Height - m), c1, c2))
                    gr.FillRectangle(brush, 0, 0, this.Width, this.Height);

                using (Brush brush = new SolidBrush(c1))
                    gr.FillRectangle(brush, 0, 0, this.Width, m + 1);
                using (Brush brush = new SolidBrush(c2))
                    gr.FillRectangle(brush, 0, this.Height - m, this.Width, m);
            }
        }

        private void MakeDownImages() {
            DisposeImages();
            Graphics gr = null;
            // Light and dark are swapped compared with the other states. The top and left strips
            // start with an opaque darker second color, while the bottom and right strips fade in
            // to a lighter second color at alpha 250.
            Color c1 = Utilities.GetStrongerColor(this.mColor1);
            Color c2 = this.mColor2;
            Color c2Darker = Utilities.GetDarkerColor(c2);
            Color c2Lighter = Utilities.GetLighterColor(c2);

            this.mButtonDarkBottomBorder = new System.Drawing.Bitmap(this.Width, 5);
            using (gr = System.Drawing.Graphics.FromImage(this.mButtonDarkBottomBorder))
            using (Brush brush = new System.Drawing.Drawing2D.LinearGradientBrush(new System.Drawing.Point(0, 0),
                new System.Drawing.Point(0, 5), Color.FromArgb(0, c2),
                Color.FromArgb(250, c2Lighter)))
                gr.FillRectangle(brush, 0, 0, this.Width, 5);

            this.mButtonDarkTopBorder = new System.Drawing.Bitmap(this.Width, 5);
            using (gr = System.Drawing.Graphics.FromImage(this.mButtonDarkTopBorder))
            using (Brush brush = new System.Drawing.Drawing2D.LinearGradientBrush(new System.Drawing.Rectangle(0, 0, this.Width, 5),
                Color.FromArgb(255, c2Darker), Color.FromArgb(0, c1),
                System.Drawing.Drawing2D.LinearGradientMode.Vertical))
                gr.FillRectangle(brush, 0, 0, this.Width, 5);

            this.mButtonDarkRightLeftBorder = new System.Drawing.Bitmap(5, this.Height);
            using (gr = System.Drawing.Graphics.FromImage(this.mButtonDarkRightLeftBorder))
            using (Brush brush = new System.Drawing.Drawing2D.LinearGradientBrush(new System.Drawing.Point(0, 0),
                new System.Drawing.Point(5, 0),
                Color.FromArgb(0, c2Lighter), Color.FromArgb(250, c2Lighter)))
                gr.FillRectangle(brush, 0, 0, 5, this.Height);

            this.mButtonDarkLeftRightBorder = new System.Drawing.Bitmap(5, this.Height);
            using (gr = System.Drawing.Graphics.FromImage(this.mButtonDarkLeftRightBorder))
            using (Brush brush = new System.Drawing.Drawing2D.LinearGradientBrush(new System.Drawing.Point(0, 0),
                new System.Drawing.Point(5, 0),
                Color.FromArgb(255, c2Darker), Color.FromArgb(0, c2Darker)))
                gr.FillRectangle(brush, 0, 0, 5, this.Height);

            this.mButtonMiddle = new System.Drawing.Bitmap(this.Width, this.Height);
            using (gr = System.Drawing.Graphics.FromImage(this.mButtonMiddle))
            {
                int m = (int) (this.Height * 0.25f);
                using (Brush brush = new System.Drawing.Drawing2D.LinearGradientBrush(new System.Drawing.Point(0, m),
                    new System.Drawing.Point(0, this.Height - m), c1, c2))
                    gr.FillRectangle(brush, 0, 0, this.Width, this.Height);

                using (Brush brush = new SolidBrush(c1))
                    gr.FillRectangle(brush, 0, 0, this.Width, m + 1);
                using (Brush brush = new SolidBrush(c2))
                    gr.FillRectangle(brush, 0, this.Height - m, this.Width, m);
            }
        }

        private void MakeDisabledImages() {
            DisposeImages();
            Graphics gr = null;
            // Fixed grays ignore Color1, Color2 and Style, so every disabled button looks the same
            // whatever colors are set.
            Color c1 = System.Drawing.Color.LightGray;
            Color c1Lighter = Utilities.GetLighterColor(c1);
            Color c2 = System.Drawing.Color.Gray;
            Color c2Darker = Utilities.GetDarkerColor(c2);

            this.mButtonDarkTopBorder = new System.Drawing.Bitmap(this.Width, 5);
            using (gr = System.Drawing.Graphics.FromImage(this.mButtonDarkTopBorder))
            using (Brush brush = new System.Drawing.Drawing2D.LinearGradientBrush(new System.Drawing.Point(0, 0),
                new System.Drawing.Point(0, 5), Color.FromArgb(200, c1Lighter), Color.FromArgb(0, c1)))
                gr.FillRectangle(brush, 0, 0, this.Width, 5);

            this.mButtonDarkBottomBorder = new System.Drawing.Bitmap(this.Width, 5);
            using (gr = System.Drawing.Graphics.FromImage(this.mButtonDarkBottomBorder))
            using (Brush brush = new System.Drawing.Drawing2D.LinearGradientBrush(new System.Drawing.Rectangle(0, 0, this.Width, 5),
                Color.FromArgb(0, c2), Color.FromArgb(255, c2Darker),
                System.Drawing.Drawing2D.LinearGradientMode.Vertical))
                gr.FillRectangle(brush, 0, 0, this.Width, 5);

            this.mButtonDarkLeftRightBorder = new System.Drawing.Bitmap(5, this.Height);
            using (gr = System.Drawing.Graphics.FromImage(this.mButtonDarkLeftRightBorder))
            using (Brush brush = new System.Drawing.Drawing2D.LinearGradientBrush(new System.Drawing.Point(0, 0),
                new System.Drawing.Point(5, 0), Color.FromArgb(70, c1Lighter), Color.FromArgb(0, c1Lighter)))
                gr.FillRectangle(brush, 0, 0, 5, this.Height);

            this.mButtonDarkRightLeftBorder = new System.Drawing.Bitmap(5, this.Height);
            using (gr = System.Drawing.Graphics.FromImage(this.mButtonDarkRightLeftBorder))
            using (Brush brush = new System.Drawing.Drawing2D.LinearGradientBrush(new System.Drawing.Point(0, 0),
                new System.Drawing.Point(5, 0), Color.FromArgb(0, c2Darker), Color.FromArgb(255, c2Darker)))
                gr.FillRectangle(brush, 0, 0, 5, this.Height);

            this.mButtonMiddle = new System.Drawing.Bitmap(this.Width, this.Height);
            using (gr = System.Drawing.Graphics.FromImage(this.mButtonMiddle))
            {
                int m = (int) (this.Height * 0.25f);
                using (Brush brush = new System.Drawing.Drawing2D.LinearGradientBrush(new System.Drawing.Point(0, m),
                    new System.Drawing.Point(0, Height - m), c1, c2))
                    gr.FillRectangle(brush, 0, 0, this.Width, this.Height);

                using (Brush brush = new SolidBrush(c1))
                    gr.FillRectangle(brush, 0, 0, this.Width, m + 1);
                using (Brush brush = new SolidBrush(c2))
                    gr.FillRectangle(brush, 0, this.Height - m, this.Width, m);
            }
        }

        /// <summary>
        /// Rebuilds the layers for the current State on every call and paints them at mX, mY on the
        /// caller's Graphics. Nothing is cached between calls, so color or state changes show on
        /// the next call.
        /// </summary>
        public void Draw(Graphics g) {
            Graphics gr = null;
            // Both branches build the same five layers and differ only in how the glyph is
            // produced.
            if (this.Type == ButtonType.Scroller) {
                switch (State) {
                    case ButtonState.Normal:
                        MakeNormalImages();
                        break;
                    case ButtonState.Over:
                        MakeOverImages();
                        break;
                    case ButtonState.Down:
                        MakeDownImages();
                        break;
                    case ButtonState.Disabled:
                        MakeDisabledImages();
                        break;
                }

                // The thumb's glyph comes straight from ImageResources at its own size and is
                // centered on the button further down.
                this.mButtonImage = ImageResources.ScrollToolMore();
            } else {
                switch (State) {
                    case ButtonState.Normal:
                        MakeNormalImages();
                        break;
                    case ButtonState.Over:
                        MakeOverImages();
                        break;
                    case ButtonState.Down:
                        MakeDownImages();
                        break;
                    case ButtonState.Disabled:
                        MakeDisabledImages();
                        break;
                }

                // The previous arrow bitmap is disposed before a new one the size of the button
                // replaces it.
                if (this.mButtonImage != null)
                    this.mButtonImage.Dispose();
                this.mButtonImage = new Bitmap(this.Width, this.Height);
                gr = System.Drawing.Graphics.FromImage(this.mButtonImage);
                // Up arrow example: Width 20 and an 8 px glyph give x = 20/2 - 8/2 - 1 = 5, one
                // pixel left of the x 6 that the down arrow gets.
                if (this.Type == ButtonType.Up) {
                    if (State == ButtonState.Disabled) {
                        gr.DrawImage(ImageResources.ScrollButtonUpDisabled(),
                            Width / 2 - ImageResources.ScrollButtonUpDisabled().Width / 2 - 1,
                            Height / 2 - ImageResources.ScrollButtonUpDisabled().Height / 2,
                            ImageResources.ScrollButtonUpDisabled().Width,
                            ImageResources.ScrollButtonUpDisabled().Height);
                    } else {
                        gr.DrawImage(ImageResources.ScrollButtonUp(), Width / 2 - ImageResources.ScrollButtonUp().Width / 2 - 1,
                            Height / 2 - ImageResources.ScrollButtonUp().Height / 2,
                            ImageResources.ScrollButtonUp().Width,
                            ImageResources.ScrollButtonUp().Height);
                    }
                } else {
                    if (State == ButtonState.Disabled) {
                        gr.DrawImage(ImageResources.ScrollButtonDownDisabled(),
                            Width / 2 - ImageResources.ScrollButtonDownDisabled().Width / 2,
                            Height / 2 - ImageResources.ScrollButtonDownDisabled().Height / 2,
                            ImageResources.ScrollButtonDownDisabled().Width,
                            ImageResources.ScrollButtonDownDisabled().Height);
                    } else {
                        gr.DrawImage(ImageResources.ScrollButtonDown(), Width / 2 - ImageResources.ScrollButtonDown().Width / 2,
                            Height / 2 - ImageResources.ScrollButtonDown().Height / 2,
                            ImageResources.ScrollButtonDown().Width,
                            ImageResources.ScrollButtonDown().Height);
                    }
                }
                gr.Dispose();
            }

            // A non-null top border stands for a complete layer set. It is null only when no Make*
            // method has run yet, which is also the case if State holds none of the four handled
            // values.
            if (this.mButtonDarkTopBorder != null) {
                // The middle goes first so the edge strips blend over it. Each strip is then drawn
                // at its own 5 px thickness along the matching edge.
                g.DrawImage(this.mButtonMiddle, this.mX, this.mY, this.Width, this.Height);
                g.DrawImage(this.mButtonDarkTopBorder, this.mX, this.mY, this.Width, this.mButtonDarkTopBorder.Height);
                g.DrawImage(this.mButtonDarkLeftRightBorder, mX, mY, this.mButtonDarkLeftRightBorder.Width, mHeight);
                // Example: mX 0 and Width 20 put the right strip at x 15, covering columns 15 to
                // 19.
                g.DrawImage(this.mButtonDarkRightLeftBorder, this.mX + Width - this.mButtonDarkRightLeftBorder.Width, this.mY,
                    this.mButtonDarkRightLeftBorder.Width, this.mHeight);
                // The bottom strip sits at mY + mHeight - 5, so with Height 20 it covers rows 15
                // to 19 below mY.
                g.DrawImage(this.mButtonDarkBottomBorder, this.mX,
                    this.mY + (this.mHeight - this.mButtonDarkBottomBorder.Height), this.mWidth,
                    this.mButtonDarkBottomBorder.Height);
                if (this.mButtonImage != null) {
                    if (this.Type == ButtonType.Scroller) {
                        if (this.mState == ButtonState.Down) {
                            // A pressed thumb's glyph shifts 1 px right and down, against 2 px
                            // left when not pressed. With mWidth 20 and an 8 px glyph, x is mX + 7
                            // pressed and mX + 4 otherwise.
                            g.DrawImage(this.mButtonImage, this.mX + this.mWidth / 2 - this.mButtonImage.Width / 2 + 1,
                                mY + (this.mHeight / 2 - this.mButtonImage.Height / 2) + 1, this.mButtonImage.Width,
                                this.mButtonImage.Height);
                        } else {
                            g.DrawImage(this.mButtonImage, this.mX + this.mWidth / 2 - this.mButtonImage.Width / 2 - 2,
                                mY + (this.mHeight / 2 - this.mButtonImage.Height / 2),
                                this.mButtonImage.Width, this.mButtonImage.Height);
                        }
                    } else {
                        // The arrow bitmap was made in this same call at the button's full size
                        // with its glyph already centered. So x is just mX, the vertical term
                        // comes to 0, and the pressed state only adds 1 px right and down.
                        if (this.mState == ButtonState.Down) {
                            g.DrawImage(this.mButtonImage, this.mX + 1,
                                this.mY + (this.mHeight / 2 - this.mButtonImage.Height / 2) + 1,
                                this.mButtonImage.Width, this.mButtonImage.Height);
                        } else {
                            g.DrawImage(this.mButtonImage, this.mX,
                                this.mY + (this.mHeight / 2 - this.mButtonImage.Height / 2), this.mButtonImage.Width,
                                this.mButtonImage.Height);
                        }
                    }
                }
            }
        }
    }
}
