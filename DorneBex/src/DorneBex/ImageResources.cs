/*
 * Supplies every image the controls use, as a new bitmap built on each call or property read. Two
 * helpers do the work: Plain fills a bitmap with opaque white, and Clear leaves it fully
 * transparent. The three ImageResources classes share these helpers, so each caller gets its own
 * image at the fixed size listed and may recolour or dispose it.
 */
using System.Drawing;

namespace DorneBex
{
    /// <summary>
    /// The controls' images. The art is missing: each is a blank placeholder of the size the
    /// controls lay out with, plain white where a control recolours it, clear where it only
    /// overlays. Every call returns a new bitmap, since ReplacePictureColor recolours in place.
    /// </summary>
    internal static class ImageResources
    {
        /// <summary>
        /// Every pixel is set to opaque white.
        /// </summary>
        internal static Bitmap Plain(int width, int height)
        {
            Bitmap bitmap = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bitmap))
                g.Clear(Color.White);
            return bitmap;
        }

        internal static Bitmap Clear(int width, int height)
        {
            // A new Bitmap in the default format starts transparent, so no drawing is needed.
            return new Bitmap(width, height);
        }

        internal static Bitmap ButtonFramed() { return Clear(20, 20); }
        internal static Bitmap GetFirstPicture() { return Plain(4, 6); }
        internal static Bitmap GetLastPicture() { return Plain(4, 6); }
        internal static Bitmap GetStretchPicture() { return Plain(8, 6); }
        internal static Bitmap GetButtonPicture() { return Plain(13, 13); }
        internal static Bitmap GetButtonRingPicture() { return Clear(13, 13); }
        internal static Bitmap ScrollToolMore() { return Plain(8, 8); }
        internal static Bitmap ScrollButtonUp() { return Plain(8, 5); }
        internal static Bitmap ScrollButtonUpDisabled() { return Clear(8, 5); }
        internal static Bitmap ScrollButtonDown() { return Plain(8, 5); }
        internal static Bitmap ScrollButtonDownDisabled() { return Clear(8, 5); }

        /// <summary>
        /// These properties behave like the methods above: each read builds a new bitmap, and
        /// keeping one is up to the caller.
        /// </summary>
        internal static Bitmap BackGroundPanelHeader { get { return Plain(16, 16); } }
        internal static Bitmap _EmptyItemBackGroundTime { get { return Clear(85, 20); } }
        internal static Bitmap _EmptyItemBackGroundDay { get { return Clear(55, 30); } }
        internal static Bitmap _ItemHover { get { return Plain(55, 20); } }
        /// <summary>
        /// The only framed image here: empty grid cells get an outline, while the over and down
        /// overlays stay transparent.
        /// </summary>
        internal static Bitmap _EmptyItemBackGround { get { return Frame(55, 20); } }
        internal static Bitmap _EmptyItemOver { get { return Clear(55, 20); } }
        internal static Bitmap _EmptyItemDown { get { return Clear(55, 20); } }
        internal static Bitmap _EmptyItemBackGroundSpecialEdge { get { return Plain(85, 30); } }
        internal static Bitmap _EmptyTransparentBackground { get { return Clear(85, 30); } }
        internal static Bitmap _BorderTimeSelector { get { return Clear(16, 16); } }

        /// <summary>A clear image with a thin dark frame, so that the cells stand apart.</summary>
        private static Bitmap Frame(int width, int height)
        {
            // Starts transparent, so only the one-pixel border is opaque. Width-1 and height-1
            // keep that border inside the image.
            Bitmap bitmap = Clear(width, height);
            using (Graphics g = Graphics.FromImage(bitmap))
                g.DrawRectangle(Pens.Black, 0, 0, width - 1, height - 1);
            return bitmap;
        }
    }
}

namespace DorneBex.Properties
{
    /// <summary>
    /// The style list (ColorStyle.config, embedded beside this file) and the context menu's
    /// frame pieces, blank placeholders since the art is missing.
    /// </summary>
    internal static class ImageResources
    {
        /// <summary>
        /// Reads the embedded style list in full on each access. If no resource has this exact
        /// namespace-qualified name, GetManifestResourceStream returns null and reading
        /// stream.Length throws.
        /// </summary>
        internal static byte[] ColorStyle_config
        {
            get
            {
                using (System.IO.Stream stream = typeof(ImageResources).Assembly.GetManifestResourceStream("DorneBex.ColorStyle.config"))
                {
                    byte[] data = new byte[stream.Length];
                    stream.Read(data, 0, data.Length);
                    return data;
                }
            }
        }

        /// <summary>
        /// The three background pieces are white 8 by 8 squares. The separator and frame pieces
        /// below are transparent.
        /// </summary>
        internal static Bitmap BackgroundTop { get { return DorneBex.ImageResources.Plain(8, 8); } }
        internal static Bitmap BackgroundBottom { get { return DorneBex.ImageResources.Plain(8, 8); } }
        internal static Bitmap BackgroundMiddle { get { return DorneBex.ImageResources.Plain(8, 8); } }
        internal static Bitmap SeparatorMiddle { get { return DorneBex.ImageResources.Clear(8, 2); } }
        internal static Bitmap SeparatorLeft { get { return DorneBex.ImageResources.Clear(2, 2); } }
        internal static Bitmap SeparatorRight { get { return DorneBex.ImageResources.Clear(2, 2); } }
        /// <summary>
        /// The frame edges are strips two pixels thick, 8 long.
        /// </summary>
        internal static Bitmap FrameTop { get { return DorneBex.ImageResources.Clear(8, 2); } }
        internal static Bitmap FrameBottom { get { return DorneBex.ImageResources.Clear(8, 2); } }
        internal static Bitmap FrameLeft { get { return DorneBex.ImageResources.Clear(2, 8); } }
        internal static Bitmap FrameRight { get { return DorneBex.ImageResources.Clear(2, 8); } }
        internal static Bitmap FrameTopLeft { get { return DorneBex.ImageResources.Clear(2, 2); } }
        internal static Bitmap FrameBottomLeft { get { return DorneBex.ImageResources.Clear(2, 2); } }
        /// <summary>
        /// The right-hand corners are 8 by 8, while the left-hand ones are 2 by 2.
        /// </summary>
        internal static Bitmap FrameTopRight { get { return DorneBex.ImageResources.Clear(8, 8); } }
        internal static Bitmap FrameBottomRight { get { return DorneBex.ImageResources.Clear(8, 8); } }
    }
}

namespace ControlImages
{
    using DorneBex;

    /// <summary>
    /// The check box's and the message box's images: blank placeholders (the art is missing).
    /// The message box takes its size and shape from MessageBoxShape.
    /// </summary>
    internal static class ImageResources
    {
        /// <summary>
        /// Only mCheckBigGreen is white; the light-green and hover check images are transparent.
        /// </summary>
        internal static Bitmap mCheckBigGreen() { return DorneBex.ImageResources.Plain(11, 11); }
        internal static Bitmap mCheckBigLightGreen() { return DorneBex.ImageResources.Clear(11, 11); }
        internal static Bitmap mCheckBigGreenOver() { return DorneBex.ImageResources.Clear(11, 11); }
        /// <summary>
        /// Shape, overlay and background share one 394 by 140 size, while the title bar is 384 by
        /// 24.
        /// </summary>
        internal static Bitmap MessageBoxShape() { return DorneBex.ImageResources.Plain(394, 140); }
        internal static Bitmap MessageBoxOverlay() { return DorneBex.ImageResources.Clear(394, 140); }
        internal static Bitmap MessageBoxTitleBar() { return DorneBex.ImageResources.Plain(384, 24); }
        /// <summary>
        /// The four icons are transparent 32 by 32 images.
        /// </summary>
        internal static Bitmap InfoIcon() { return DorneBex.ImageResources.Clear(32, 32); }
        internal static Bitmap WarningIcon() { return DorneBex.ImageResources.Clear(32, 32); }
        internal static Bitmap QuestionIcon() { return DorneBex.ImageResources.Clear(32, 32); }
        internal static Bitmap ErrorIcon() { return DorneBex.ImageResources.Clear(32, 32); }
        internal static Bitmap MessageBoxBackground() { return DorneBex.ImageResources.Plain(394, 140); }
    }
}
