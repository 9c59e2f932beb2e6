/*
 * Paints the closed face of the combo box from layered bitmaps: a 20-pixel button strip at the
 * right with a down-pointing arrow, and, unless the state is Disabled, a text field to its left
 * holding the selected text. Each state method rebuilds five images sized to the current width and
 * height. These are a full-size base with solid top and bottom quarters joined by a gradient,
 * 5-pixel-tall strips for the top and bottom edges, and 5-pixel-wide strips for the left and right
 * edges. Draw copies colors and size from its arguments, builds the images for the state, draws
 * them and disposes them. DisposeImages needs all five images to exist, so it may only follow a
 * state method.
 */
#region #### imports ####
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

#endregion

namespace DorneBex
{
    public class AxiomComboBoxRenderer
    {
        /// <summary>
        /// Created by a state method and released by DisposeImages within a single Draw call; no
        /// bitmap is kept in use between calls.
        /// </summary>
        private Image backGradient;
        private Image rightGradient;
        private Image leftGradient;
        private Image botGradient;
        private Image normalGradient;
        /// <summary>
        /// Copied from the drawing area at the start of Draw. The state methods size their bitmaps
        /// from these, so a zero width or height makes the Bitmap constructor throw.
        /// </summary>
        private int width;
        private int height;
        private Color color1;
        private Color color2;
        private Color foreColor;
        private Image top;
        /// <summary>
        /// Defaults that Draw overwrites from its arguments on every call.
        /// </summary>
        public AxiomComboBoxRenderer()
        {
            this.color1 = Color.White;
            this.color2 = Color.Black;
            this.foreColor = Color.Black;
        }

        /// <summary>
        /// A highlight lighter than Color1 fades in from the top and left edges, while a darkened
        /// Color2 shades the bottom and right edges; the base blends Color1 into Color2. Draw uses
        /// this for the Normal state's button and for the text field in every state except
        /// Disabled.
        /// </summary>
        private void OverState()
        {
           
            Graphics g = null;
            Color c1 = this.color1;
            Color strCol = Utilities.GetLighterColor(c1);
            Color c2 = this.color2;
            Color darkCol = Utilities.GetDarkerColor(c2);
            // top gradient
            this.backGradient = new Bitmap(this.width, 5);
            // Alpha runs from 200 at row 0 to 0 at row 5, so the highlight fades out downward.
            using (g = Graphics.FromImage(this.backGradient))
            using (Brush brush = new LinearGradientBrush(new Point(0, 0), new Point(0, 5), Color.FromArgb(200, strCol), Color.FromArgb(0, c1)))
                g.FillRectangle(brush, 0, 0, this.width, 5);
            // bottom gradient
            this.botGradient = new Bitmap(this.width, 5);
            // Transparent Color2 at the top row turns into the opaque dark color at the bottom
            // row, darkening the lower edge.
            using (g = Graphics.FromImage(this.botGradient))
            using (Brush brush = new LinearGradientBrush(new Rectangle(0, 0, this.width, 5), Color.FromArgb(0, c2), Color.FromArgb(255, darkCol), LinearGradientMode.Vertical))
                g.FillRectangle(brush, 0, 0, this.width, 5);
            // left gradient
            this.leftGradient = new Bitmap(5, this.height);
            // Alpha 70 at the left edge fades to 0 five pixels in, giving a faint highlight.
            using (g = Graphics.FromImage(this.leftGradient))
            using (Brush brush = new LinearGradientBrush(new Point(0, 0), new Point(5, 0), Color.FromArgb(70, strCol), Color.FromArgb(0, strCol)))
                g.FillRectangle(brush, 0, 0, 5, this.height);
            // right gradient
            this.rightGradient = new Bitmap(5, this.height);
            // Mirrors the left strip, running from transparent at x 0 to opaque dark at x 5, so
            // the shade sits on the outer edge.
            using (g = Graphics.FromImage(this.rightGradient))
            using (Brush brush = new LinearGradientBrush(new Point(0, 0), new Point(5, 0), Color.FromArgb(0, darkCol), Color.FromArgb(255, darkCol)))
                g.FillRectangle(brush, 0, 0, 5, this.height);
            // base
            this.normalGradient = new Bitmap(this.width, this.height);
            using (g = Graphics.FromImage(this.normalGradient))
            {
                // fillHeight is a truncated quarter of the height. For height 21 it is 5, so rows
                // 0 to 5 are solid Color1, rows 16 to 20 are solid Color2, and the gradient from
                // row 5 to row 16 shows between them. The gradient fills the whole image first,
                // and the solid bands are painted over it.
                int fillHeight = (int)(this.height * .25f);
                using (Brush brush = new LinearGradientBrush(new Point(0, fillHeight), new Point(0, this.height - fillHeight), c1, c2))
                    g.FillRectangle(brush, 0, 0, this.width, this.height);
                using (Brush brush = new SolidBrush(c1))
                    g.FillRectangle(brush, 0, 0, this.width, fillHeight + 1);
                using (Brush brush = new SolidBrush(c2))
                    g.FillRectangle(brush, 0, this.height - fillHeight, this.width, fillHeight);
            }
        }
        /// <summary>
        /// Pressed look. The top and left edges are darkened and the bottom and right edges get a
        /// light tint, which is the reverse of the other states; Color1 is first passed through
        /// GetStrongerColor.
        /// </summary>
        private void DownState()
        {
         
            Graphics g = null;
            Color c1 = Utilities.GetStrongerColor(this.color1);
            Color c2 = this.color2;
            Color darkCol = Utilities.GetDarkerColor(c2);
            Color lightCol = Utilities.GetLighterColor(c2);
            // bottom gradient
            this.botGradient = new Bitmap(this.width, 5);
            // Alpha runs from 0 to 250 of the lightened Color2 toward the last row.
            using (g = Graphics.FromImage(this.botGradient))
            using (Brush brush = new LinearGradientBrush(new Point(0, 0), new Point(0, 5), Color.FromArgb(0, c2), Color.FromArgb(250, lightCol)))
                g.FillRectangle(brush, 0, 0, this.width, 5);
            // top gradient
            this.backGradient = new Bitmap(this.width, 5);
            // Opaque dark at the top row fades to transparent, giving a shadow under the top edge.
            using (g = Graphics.FromImage(this.backGradient))
            using (Brush brush = new LinearGradientBrush(new Rectangle(0, 0, this.width, 5), Color.FromArgb(255, darkCol), Color.FromArgb(0, c1), LinearGradientMode.Vertical))
                g.FillRectangle(brush, 0, 0, this.width, 5);
            // right gradient
            this.rightGradient = new Bitmap(5, this.height);
            // A light tint grows from transparent at x 0 to nearly opaque at the outer right edge.
            using (g = Graphics.FromImage(this.rightGradient))
            using (Brush brush = new LinearGradientBrush(new Point(0, 0), new Point(5, 0), Color.FromArgb(0, lightCol), Color.FromArgb(250, lightCol)))
                g.FillRectangle(brush, 0, 0, 5, this.height);
            // left gradient
            this.leftGradient = new Bitmap(5, this.height);
            // Opaque dark at x 0 fades to transparent at x 5, giving a shadow inside the left
            // edge.
            using (g = Graphics.FromImage(this.leftGradient))
            using (Brush brush = new LinearGradientBrush(new Point(0, 0), new Point(5, 0), Color.FromArgb(255, darkCol), Color.FromArgb(0, darkCol)))
                g.FillRectangle(brush, 0, 0, 5, this.height);
            // base
            this.normalGradient = new Bitmap(this.width, this.height);
            using (g = Graphics.FromImage(this.normalGradient))
            {
                int fillHeight = (int)(this.height * .25f);
                using (Brush brush = new LinearGradientBrush(new Point(0, fillHeight), new Point(0, this.height - fillHeight), c1, c2))
                    g.FillRectangle(brush, 0, 0, this.width, this.height);
                using (Brush brush = new SolidBrush(c1))
                    g.FillRectangle(brush, 0, 0, this.width, fillHeight + 1);
                using (Brush brush = new SolidBrush(c2))
                    g.FillRectangle(brush, 0, this.height - fillHeight, this.width, fillHeight);
            }
        }
        /// <summary>
        /// Same layout and alphas as OverState, but Color1 is first passed through GetStrongerColor
        /// before being lightened for the highlight. Draw uses this for the Over state.
        /// </summary>
        private void NormalState()
        {
          
            Graphics g = null;
            Color c1 = Utilities.GetStrongerColor(this.color1);
            Color strCol = Utilities.GetLighterColor(c1);
            Color c2 = this.color2;
            Color darkCol = Utilities.GetDarkerColor(c2);
            // top gradient
            this.backGradient = new Bitmap(this.width, 5);
            using (g = Graphics.FromImage(this.backGradient))
            using (Brush brush = new LinearGradientBrush(new Point(0, 0), new Point(0, 5), Color.FromArgb(200, strCol), Color.FromArgb(0, c1.R, c1.G, c1.B)))
                g.FillRectangle(brush, 0, 0, this.width, 5);
            // bottom gradient
            this.botGradient = new Bitmap(this.width, 5);
            using (g = Graphics.FromImage(this.botGradient))
            using (Brush brush = new LinearGradientBrush(new Point(0, 0), new Point(0, 5), Color.FromArgb(0, c2), Color.FromArgb(255, darkCol)))
                g.FillRectangle(brush, 0, 0, this.width, 5);
            // left gradient
            this.leftGradient = new Bitmap(5, this.height);
            using (g = Graphics.FromImage(this.leftGradient))
            using (Brush brush = new LinearGradientBrush(new Point(0, 0), new Point(5, 0), Color.FromArgb(70, strCol), Color.FromArgb(0, strCol)))
                g.FillRectangle(brush, 0, 0, 5, this.height);
            // right gradient
            this.rightGradient = new Bitmap(5, this.height);
            using (g = Graphics.FromImage(this.rightGradient))
            using (Brush brush = new LinearGradientBrush(new Point(0, 0), new Point(5, 0), Color.FromArgb(0, darkCol), Color.FromArgb(255, darkCol)))
                g.FillRectangle(brush, 0, 0, 5, this.height);
            // base
            this.normalGradient = new Bitmap(this.width, this.height);
            using (g = Graphics.FromImage(this.normalGradient))
            {
                int fillHeight = (int)(this.height * .25f);
                using (Brush brush = new LinearGradientBrush(new Point(0, fillHeight), new Point(0, this.height - fillHeight), c1, c2))
                    g.FillRectangle(brush, 0, 0, this.width, this.height);
                using (Brush brush = new SolidBrush(c1))
                    g.FillRectangle(brush, 0, 0, this.width, fillHeight + 1);
                using (Brush brush = new SolidBrush(c2))
                    g.FillRectangle(brush, 0, this.height - fillHeight, this.width, fillHeight);
            }
        }
        /// <summary>
        /// Ignores the passed colors and uses fixed LightGray and Gray in the OverState layout, so
        /// a disabled face looks the same under every style.
        /// </summary>
        private void DisabledState()
        {

            Graphics g = null;
            Color c1 = Color.LightGray;
            Color strCol = Utilities.GetLighterColor(c1);
            Color c2 = Color.Gray;
            Color darkCol = Utilities.GetDarkerColor(c2);
            // top gradient
            this.backGradient = new Bitmap(this.width, 5);
            using (g = Graphics.FromImage(this.backGradient))
            using (Brush brush = new LinearGradientBrush(new Point(0, 0), new Point(0, 5), Color.FromArgb(200, strCol), Color.FromArgb(0, c1)))
                g.FillRectangle(brush, 0, 0, this.width, 5);
            // bottom gradient
            this.botGradient = new Bitmap(this.width, 5);
            using (g = Graphics.FromImage(this.botGradient))
            using (Brush brush = new LinearGradientBrush(new Rectangle(0, 0, this.width, 5), Color.FromArgb(0, c2), Color.FromArgb(255, darkCol), LinearGradientMode.Vertical))
                g.FillRectangle(brush, 0, 0, this.width, 5);
            // left gradient
            this.leftGradient = new Bitmap(5, this.height);
            using (g = Graphics.FromImage(this.leftGradient))
            using (Brush brush = new LinearGradientBrush(new Point(0, 0), new Point(5, 0), Color.FromArgb(70, strCol), Color.FromArgb(0, strCol)))
                g.FillRectangle(brush, 0, 0, 5, this.height);
            // right gradient
            this.rightGradient = new Bitmap(5, this.height);
            using (g = Graphics.FromImage(this.rightGradient))
            using (Brush brush = new LinearGradientBrush(new Point(0, 0), new Point(5, 0), Color.FromArgb(0, darkCol), Color.FromArgb(255, darkCol)))
                g.FillRectangle(brush, 0, 0, 5, this.height);
            // base
            this.normalGradient = new Bitmap(this.width, this.height);
            using (g = Graphics.FromImage(this.normalGradient))
            {
                int fillHeight = (int)(this.height * .25f);
                using (Brush brush = new LinearGradientBrush(new Point(0, fillHeight), new Point(0, this.height - fillHeight), c1, c2))
                    g.FillRectangle(brush, 0, 0, this.width, this.height);
                using (Brush brush = new SolidBrush(c1))
                    g.FillRectangle(brush, 0, 0, this.width, fillHeight + 1);
                using (Brush brush = new SolidBrush(c2))
                    g.FillRectangle(brush, 0, this.height - fillHeight, this.width, fillHeight);
            }
        }


        /// <summary>
        /// Each of the five fields must be non-null here. The fields keep referring to the disposed
        /// bitmaps until the next state method replaces them.
        /// </summary>
        private void DisposeImages()
        {
            this.backGradient.Dispose();
            this.botGradient.Dispose();
            this.leftGradient.Dispose();
            this.rightGradient.Dispose();
            this.normalGradient.Dispose();
        }

        /// <summary>
        /// Colors and size are taken from the arguments before any image is built, because the
        /// state methods read these fields.
        /// </summary>
        public void Draw(AxiomComboBoxRendererEventArgs e)
        {
            this.color1 = e.Color1;
            this.color2 = e.Color2;
            this.foreColor = e.ForeColor;
            this.width = e.AreaToDraw.Width;
            this.height = e.AreaToDraw.Height;
            float fontHeight = 0;
            // Normal is drawn with OverState and Over with NormalState, so the hover look uses the
            // GetStrongerColor variant; Down and Disabled use the methods of the same name.
            switch (e.State)
            {
                case AxiomComboBoxRendererEventArgs.ComboState.Normal:
                    this.OverState();
                    break;
                case AxiomComboBoxRendererEventArgs.ComboState.Over:
                    this.NormalState();
                    break;
                case AxiomComboBoxRendererEventArgs.ComboState.Down:
                    this.DownState();
                    break;
                case AxiomComboBoxRendererEventArgs.ComboState.Disabled:
                    this.DisabledState();
                    break;
            }

            // The button strip is the rightmost 20 pixels. The base, top strip and bottom strip
            // are stretched to 20 pixels wide, the left strip sits at the strip's left edge and
            // the right strip sits at the control's right edge.
            e.Graphics.DrawImage(this.normalGradient, this.width - 20, 0, 20, this.height);
            e.Graphics.DrawImage(this.backGradient, this.width - 20, 0, 20, this.backGradient.Height);
            e.Graphics.DrawImage(this.leftGradient, this.width - 20, 0, this.leftGradient.Width, this.height);
            e.Graphics.DrawImage(this.rightGradient, this.width - this.rightGradient.Width, 0, this.rightGradient.Width, this.height);
            e.Graphics.DrawImage(this.botGradient, this.width - 20, this.height - this.botGradient.Height, 20, this.botGradient.Height);
            // The arrow is a triangle 10 pixels wide and 5 tall, hanging below the vertical
            // middle. For width 100 and height 21 its points are (84,10), (94,10) and (89,15).
            using (Brush brush = new SolidBrush(this.foreColor))
                e.Graphics.FillPolygon(brush, new Point[] { new Point(this.width - 16, this.height / 2), new Point(this.width - 6, this.height / 2), new Point(this.width - 11, (this.height / 2) + 5) });

            // In every state but Disabled, the state images are released and the OverState images
            // are rebuilt, so the text field left of the button looks the same whatever the state.
            // When Disabled, no text field or text is drawn.
            if (e.State != AxiomComboBoxRendererEventArgs.ComboState.Disabled)
            {
                this.DisposeImages();
                this.OverState();
                e.Graphics.DrawImage(this.normalGradient, 0, 0, this.width - 20, this.height);
                e.Graphics.DrawImage(this.backGradient, 0, 0, this.width - 20, this.backGradient.Height);
                e.Graphics.DrawImage(this.leftGradient, 0, 0, this.leftGradient.Width, this.height);
                // The field's right edge strip sits just left of the button, starting at width
                // minus 25.
                e.Graphics.DrawImage(this.rightGradient, this.width - 20 - this.rightGradient.Width, 0, this.rightGradient.Width, this.height);
                e.Graphics.DrawImage(this.botGradient, 0, this.height - this.botGradient.Height, this.width - 20, this.botGradient.Height);
                // The text is centered vertically, with height / 2 done as integer division before
                // the float subtraction. For height 21 and a measured text height of 14, the top
                // is 10 - 7 = 3. The layout width of width minus 25 keeps the text clear of the
                // button.
                using (Font font = new Font("Verdana", 11f, FontStyle.Regular, GraphicsUnit.Pixel))
                    fontHeight = e.Graphics.MeasureString(e.Text, font).Height;
                using (Brush brush = new SolidBrush(this.foreColor))
                using (Font font = new Font("Verdana", 11f, FontStyle.Regular, GraphicsUnit.Pixel))
                    e.Graphics.DrawString(e.Text, font, brush, new RectangleF(3f, this.height / 2 - fontHeight / 2, this.width - 25, fontHeight));
            }
            // The pressed state adds a one-pixel Color1 outline around the whole face, drawn last
            // so it sits on top.
            if (e.State == AxiomComboBoxRendererEventArgs.ComboState.Down)
            {
                using (Pen pen = new Pen(this.color1, 1))
                    e.Graphics.DrawRectangle(pen, new Rectangle(0, 0, this.width - 1, this.height - 1));
            }
            // Releases the images of this call, so no bitmap stays undisposed once Draw returns.
            this.DisposeImages();
        }
    }
}
