/*
 * Builds a window shape from a bitmap in two passes. The pixels are first copied out as 32-bit
 * ARGB ints, then scanned row by row into one-pixel-high rectangles that together form the Region.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace FBLimiterShared.Source
{
    public static class Shared
    {
        /// <summary>
        /// The shape of a borderless window: every pixel of the bitmap except those of the key
        /// colour, joined into horizontal runs row by row.
        /// </summary>
        public static Region GetRegion(Bitmap bitmap, Color key)
        {
            int width = bitmap.Width, height = bitmap.Height;
            int[] pixels = new int[width * height];
            // The copy is locked rather than the caller's bitmap, so the original stays unlocked.
            // Format32bppArgb gives one int per pixel whatever the source format.
            using (Bitmap copy = new Bitmap(bitmap))
            {
                BitmapData data = copy.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                // Rows are copied one at a time because Stride can be larger than width times four
                // when rows are padded.
                for (int y = 0; y < height; y++)
                    Marshal.Copy(data.Scan0 + y * data.Stride, pixels, y * width, width);
                copy.UnlockBits(data);
            }
            // Alpha is masked off on both sides of the comparison, so a key-coloured pixel matches
            // whatever its transparency.
            int keyRgb = key.ToArgb() & 0xFFFFFF;
            using (GraphicsPath path = new GraphicsPath())
            {
                for (int y = 0; y < height; y++)
                {
                    int x = 0;
                    while (x < width)
                    {
                        while (x < width && (pixels[y * width + x] & 0xFFFFFF) == keyRgb)
                            x++;
                        int start = x;
                        while (x < width && (pixels[y * width + x] & 0xFFFFFF) != keyRgb)
                            x++;
                        // For a row of width 4 holding key, A, B, key, the first loop skips x=0
                        // and the second stops at x=3, giving a rectangle at x=1 with width 2.
                        if (x > start)
                            path.AddRectangle(new Rectangle(start, y, x - start, 1));
                    }
                }
                return new Region(path);
            }
        }
    }
}
