/*
 * Paints toolstrips that implement IAxiom with bitmaps built from image resources. The strip gets
 * a tiled background recolored with its Color1 and Color2, with a 2-pixel tiled frame on top. The
 * same frame goes behind the selected enabled menu item, a 2-pixel bar marks horizontal
 * separators, and disabled items get embossed text. Each bitmap is built when first needed, cached
 * in a field, then drawn scaled to the target. Setting Redraw makes every paint rebuild them, and
 * the strip frame is also rebuilt when the strip's size changes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using StyledControls;

namespace DorneBex
{
    public class AxiomToolStripRenderer : ToolStripRenderer
    {
        #region Methods
        /// <summary>
        /// Strips that do not implement IAxiom keep only the base painting. For the rest, the cast
        /// to AxiomContextMenuStrip supplies the size and the two colors the bitmaps need.
        /// </summary>
        protected override void OnRenderToolStripBackground(
            ToolStripRenderEventArgs e)
        {
            base.OnRenderToolStripBackground(e);


            AxiomContextMenuStrip acms=null;
            if (e.ToolStrip is IAxiom)
            {   acms= e.ToolStrip as AxiomContextMenuStrip;
              
              }
            else
            {
                return;
            }

            // The background cache is rebuilt only when missing or when Redraw is set, not on
            // resize; the DrawImage below stretches an older bitmap to the current size.
            if (null == m_Background || Redraw)
            {
                if (m_Background != null)
                    m_Background.Dispose();
                // m_DrawBackground writes its result into m_Background. That tiled bitmap is then
                // cloned and recolored with Color1 and Color2 by Utilities.ReplacePictureColor,
                // and the untinted original is disposed, leaving only the recolored copy cached.
                m_DrawBackground(acms.Width, acms.Height);
                Bitmap drawn = m_Background;
                m_Background = Utilities.ReplacePictureColor(
                    drawn.Clone() as Bitmap,
                    acms.Color1, acms.Color2);
                drawn.Dispose();
            }
            e.Graphics.DrawImage(m_Background, 0, 0,
                acms.Width, acms.Height);

            if (null == m_Foreground || Redraw || m_Foreground.Size != acms.Size)
            {
                if (m_Foreground != null)
                    m_Foreground.Dispose();
                // Drawn after the background so the frame lies on top of it; rebuilt when the
                // strip changes size.
                m_Foreground = m_DrawFrame(acms.Width, acms.Height);
            }
            e.Graphics.DrawImage(m_Foreground, 0, 0,
                m_Foreground.Width, m_Foreground.Height);



        }

        /// <summary>
        /// While true, the background, strip frame, selection frame and separator bar are rebuilt
        /// on every paint; nothing in this class sets it back to false.
        /// </summary>
        public bool Redraw
        {
            get { return redraw; }
            set { redraw = value; }
        }
        bool redraw = false;

        protected override void Initialize(ToolStrip toolStrip)
        {
            base.Initialize(toolStrip);

            // Keeps the font of the strip the renderer is attached to.
            m_Font = toolStrip.Font;
        }

        /// <summary>
        /// Fill background picture.
        /// </summary>
        /// <param name="width">Canvas width.</param>
        /// <param name="height">Canvas height.</param>
        void m_DrawBackground(int width, int height)
        {
            // The bitmap is assigned straight to m_Background; the caller disposes any previous
            // one first.
            m_Background = new Bitmap(width, height);

            Graphics g = Graphics.FromImage(m_Background);

            int totalHeight = Properties.ImageResources.BackgroundTop.Height +
                Properties.ImageResources.BackgroundBottom.Height;
            int totalWidth = Properties.ImageResources.BackgroundTop.Width;

            // restHeight is the space left for the middle band. When the strip is shorter than top
            // plus bottom, half the shortfall, truncated, is cut from each. For example, top 10
            // and bottom 10 with height 14 give restHeight -6, so each row is drawn 7 high and the
            // bottom starts at y 7.
            int restHeight = height - totalHeight;
            float restFirstHeight = Properties.ImageResources.BackgroundTop.Height -
                ((restHeight >= 0) ? 0 : Math.Abs(restHeight / 2));
            float firstw = Properties.ImageResources.BackgroundTop.Width;
            float restEndHeight = Properties.ImageResources.BackgroundBottom.Height -
                ((restHeight >= 0) ? 0 : Math.Abs(restHeight / 2));
            float endw = Properties.ImageResources.BackgroundBottom.Width;
            float midw = Properties.ImageResources.BackgroundMiddle.Width;
            float restMidHeight = (restHeight > 0) ? restHeight : 0;

            // Column counts come from integer division. When an image is at least as wide as the
            // canvas, the count is 0 and only the single trailing draw runs. The bottom row reuses
            // the count derived from the top image's width.
            int midBuffer = totalWidth < width ?
                width / (int)firstw : 0;
            int midBuff = midw < width ?
                width / (int)midw : 0;
            // Number of whole middle tiles that fit in restHeight; it is zero or negative when
            // there is no room, and the inner loop then does nothing.
            int midHeightBuffer = restHeight / Properties.ImageResources.BackgroundMiddle.Height;

            // Draw first
            for (int fb = 0; fb < midBuffer; fb++)
            {
                g.DrawImage(Properties.ImageResources.BackgroundTop, fb * firstw,
                  0, firstw, restFirstHeight);
            }
            // The extra draw after each loop covers the width past the last whole tile. For
            // example, top width 16 and width 40 give tiles at 0 and 16 and a third at 32 that the
            // 40-pixel bitmap clips.
            g.DrawImage(Properties.ImageResources.BackgroundTop,
                midBuffer * firstw, 0,
                firstw, restFirstHeight);

            // Draw middle
            if (restMidHeight > 0)
            {
                for (int fb = 0; fb < midBuff; fb++)
                {
                    for (int fbc = 0; fbc < midHeightBuffer; fbc++)
                    {
                        g.DrawImage(Properties.ImageResources.BackgroundMiddle,
                            fb * midw, fbc *
                            Properties.ImageResources.BackgroundMiddle.Height
                            + restFirstHeight,
                            midw, Properties.ImageResources.BackgroundMiddle.Height);
                    }
                    // One more tile per column below the whole ones. It can run past the middle
                    // band, which is why the bottom row is drawn afterwards over it.
                    g.DrawImage(Properties.ImageResources.BackgroundMiddle,
                        fb * midw, midHeightBuffer * Properties.ImageResources.BackgroundMiddle.Height +
                        restFirstHeight,
                        midw, Properties.ImageResources.BackgroundMiddle.Height);
                }
                // A final column past the last whole one is stretched to the full band height
                // restMidHeight.
                g.DrawImage(Properties.ImageResources.BackgroundMiddle,
                    midBuff * midw, restFirstHeight,
                    midw, restMidHeight);
            }


            // Draw end
            for (int fb = 0; fb < midBuffer; fb++)
            {
                g.DrawImage(Properties.ImageResources.BackgroundBottom, fb * endw,
                    height - restEndHeight,
                    endw, restEndHeight);
            }
            g.DrawImage(Properties.ImageResources.BackgroundBottom,
                midBuffer * endw, height - restEndHeight,
                endw, restEndHeight);
            // Disposes only the Graphics; the bitmap stays in m_Background.
            g.Dispose();
        }

        /// <summary>
        /// Draw separator mask.
        /// </summary>
        /// <param name="width">Canvas width.</param>
        void m_DrawFilletAround(int width)
        {
            
            // Builds a 2-pixel-high bar: middle tiles from x 2 to width-2, then 2x2 end caps. For
            // example, width 30 and a middle image 8 wide give 3 tiles at 2, 10 and 18 and a
            // 2-wide remainder at 26, with caps at 0 and 28.
            m_Mask = new Bitmap(width ,2);
            Graphics g = Graphics.FromImage(m_Mask);

            int midBuffer = (width-4) / Properties.ImageResources.SeparatorMiddle.Width;
            // Leftover width after midBuffer whole tiles; the last middle piece is drawn at
            // exactly that width.
            float restMidHeight = width-4 - midBuffer * Properties.ImageResources.SeparatorMiddle.Width;

            for (int fb = 0; fb < midBuffer; fb++)
            {
                g.DrawImage(Properties.ImageResources.SeparatorMiddle,
                    fb * Properties.ImageResources.SeparatorMiddle.Width+2,
                     0,
                    Properties.ImageResources.SeparatorMiddle.Width, 2);
            }


            g.DrawImage(Properties.ImageResources.SeparatorMiddle, midBuffer *
                Properties.ImageResources.SeparatorMiddle.Width+2, 0,
            restMidHeight, 2);


            // The caps fill the 2-pixel margins the middle tiles leave at each end.
            g.DrawImage(Properties.ImageResources.SeparatorLeft, 0, 0
                ,2, 2);



            g.DrawImage(Properties.ImageResources.SeparatorRight, width - 2, 0,
                 2, 2);
            g.Dispose();

        }
        /// <summary>
        /// Returns a new transparent bitmap with a 2-pixel border tiled from the frame images; the
        /// caller owns the returned bitmap.
        /// </summary>
        Bitmap m_DrawFrame(int width, int height)
        {
            Bitmap frame = new Bitmap(width, height);

            Graphics g = Graphics.FromImage(frame);


            // The transparent fill leaves the interior clear, so whatever lies beneath shows
            // through when the frame is drawn over it.
            g.Clear(Color.Transparent);





            // Top and bottom edges span x 2 to width-2 with separate tile counts, since FrameTop
            // and FrameBottom may differ in width. Each loop is followed by one piece stretched to
            // the leftover width.
            int midBuffer = (width - 4) / Properties.ImageResources.FrameTop.Width;
            int midBuff = (width - 4) /
                Properties.ImageResources.FrameBottom.Width;

            float restMidHeight = width - 4 - midBuffer *
                Properties.ImageResources.FrameTop.Width;
            float restMidWidth = width - 4 - midBuff *
                Properties.ImageResources.FrameBottom.Width;


            for (int fb = 0; fb < midBuffer; fb++)
            {
                g.DrawImage(Properties.ImageResources.FrameTop,
                    fb * Properties.ImageResources.FrameTop.Width + 2,
                     0,
                    Properties.ImageResources.FrameTop.Width, 2);
            }
            g.DrawImage(Properties.ImageResources.FrameTop, midBuffer *
                Properties.ImageResources.FrameTop.Width + 2, 0,
            restMidHeight, 2);

            for (int fb = 0; fb < midBuff; fb++)
            {
                g.DrawImage(Properties.ImageResources.FrameBottom,
                    fb * Properties.ImageResources.FrameBottom.Width + 2,
                     height - 2,
                    Properties.ImageResources.FrameBottom.Width, 2);
            }
            g.DrawImage(Properties.ImageResources.FrameBottom, midBuff *
                Properties.ImageResources.FrameBottom.Width + 2, height - 2,
            restMidWidth, 2);

            // Side edges span y 2 to height-2 the same way. For example, height 20 and a FrameLeft
            // 5 high give tiles at 2, 7 and 12 and a 1-pixel piece at 17.
            int midHeightBuffer = (height-4) / Properties.ImageResources.FrameLeft.Height;
            int midHeightBuff = (height-4) / Properties.ImageResources.FrameRight.Height;
            float midRestHeight =height-4 - midHeightBuffer *
                Properties.ImageResources.FrameLeft.Height;
            float midHRestHeight = height-4 - midHeightBuff *
                Properties.ImageResources.FrameRight.Height;
            for (int fb = 0; fb < midHeightBuffer; fb++)
            {
                g.DrawImage(Properties.ImageResources.FrameLeft,
                    0, fb * Properties.ImageResources.FrameLeft.Height+2,
                    2, Properties.ImageResources.FrameLeft.Height);
            }
            g.DrawImage(Properties.ImageResources.FrameLeft, 0, midHeightBuffer *
                Properties.ImageResources.FrameLeft.Height+2, 2, midRestHeight);


            for (int fb = 0; fb < midHeightBuff; fb++)
            {
                g.DrawImage(Properties.ImageResources.FrameRight,
                   width-2, fb * Properties.ImageResources.FrameRight.Height+2,
                    2, Properties.ImageResources.FrameRight.Height);
            }
            g.DrawImage(Properties.ImageResources.FrameRight, width-2, midHeightBuff *
                Properties.ImageResources.FrameRight.Height+2, 2, midHRestHeight);


            // Corners fill the 2x2 squares the edges leave open at each end.
            g.DrawImage(Properties.ImageResources.FrameTopLeft, 0, 0
                ,2, 2);

            g.DrawImage(Properties.ImageResources.FrameBottomLeft
                ,0,height-2, 2, 2);

            g.DrawImage(Properties.ImageResources.FrameTopRight, width - 2, 0,
                 2, 2);
            
            g.DrawImage(Properties.ImageResources.FrameBottomRight,
                width - 2, height - 2, 2, 2);





            g.Dispose();
            return frame;
            
            


        }

        protected override void OnRenderMenuItemBackground(
        ToolStripItemRenderEventArgs e)
        {
            base.OnRenderMenuItemBackground(e);


            // Only a selected, enabled item gets the frame; other items keep the base painting.
            if (e.Item.Selected && e.Item.Enabled)
            {
                // The cached frame is built at the size of the item that first needed it and
                // stretched to every later item unless Redraw forces a rebuild.
                if (null == m_Selected || Redraw)
                {

                    m_Selected = m_DrawFrame(e.Item.Width, e.Item.Height);

                }

                e.Graphics.DrawImage(m_Selected, 0,0,
                     e.Item.Width, e.Item.Height);
            }


        }


        /// <summary>
        /// base.OnRenderItemText is not called, so this replaces the default text drawing for every
        /// item.
        /// </summary>
        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            if (e.Item.Enabled)
            {


                using (Brush brush = new SolidBrush(e.TextColor))
                    e.Graphics.DrawString(e.Text, e.TextFont,
                        brush

                        , e.TextRectangle);
            }
            else
            {
                // Disabled text is embossed: a white copy one pixel right and down, then gray at
                // the original rectangle on top of it.
                e.Graphics.DrawString(e.Text, e.TextFont,
                 new SolidBrush(Color.White)

                 , new Rectangle(e.TextRectangle.X + 1,
                     e.TextRectangle.Y + 1, 
                     e.TextRectangle.Width, 
                     e.TextRectangle.Height));

                e.Graphics.DrawString(e.Text, e.TextFont,
                    new SolidBrush(Color.Gray)

                    , e.TextRectangle);
            }


        }

        protected override void OnRenderSeparator(ToolStripSeparatorRenderEventArgs e)
        {
            base.OnRenderSeparator(e);

            // Like the selection frame, the separator bar is built at the first separator's width
            // and stretched for later ones.
            if (null == m_Mask|| Redraw)
            {
                m_DrawFilletAround(e.Item.Width);
            }

            // Vertical separators get no bar.
            if (!e.Vertical)
            {
                e.Graphics.DrawImage(m_Mask, 0, 0, e.Item.Width, 2);
            }







        }

        #endregion

        #region Member Element

        /// <summary>
        /// Recolored background, sized to the strip as it was when last built.
        /// </summary>
        Bitmap m_Background;

        /// <summary>
        /// Strip frame owned here and disposed before each rebuild.
        /// </summary>
        Bitmap m_Foreground;


        Font m_Font;

        /// <summary>
        /// Frame drawn behind the selected menu item.
        /// </summary>
        Bitmap m_Selected;


        /// <summary>
        /// 2-pixel separator bar built by m_DrawFilletAround.
        /// </summary>
        Bitmap m_Mask;

        #endregion
    }
}
