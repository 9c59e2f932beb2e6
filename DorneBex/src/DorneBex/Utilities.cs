/*
 * Supplies a shared palette and helpers that shift colors by fixed per-channel steps, plus
 * pixel-by-pixel bitmap recoloring and opacity changes. The bitmap loops read each pixel with
 * GetPixel and skip fully transparent pixels and opaque pure green ones. GetInverseColor builds on
 * GetStrongerColor, which ends with GetLighterColor or GetDarkerColor. A nested drop-down editor
 * reads its choices from a static array that callers fill before each edit.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.ComponentModel;

namespace DorneBex
{
    public static class Utilities
    {
        public static Color Color1 = Color.FromArgb(139, 168, 93);

        public static Color Color2 = Color.FromArgb(44, 44, 44);

        public static Color TitleColor1 = Color.FromArgb(81, 88, 70);

        public static Color TitleColor2 = Color.FromArgb(66, 70, 59);

        /// <summary>
        /// Adds 30 per channel, capped at 255, and keeps alpha: (240, 100, 10) becomes (255, 130,
        /// 40).
        /// </summary>
        public static Color GetLighterColor(Color baseColor)
        {
            int red = baseColor.R + 30;
            int green = baseColor.G + 30;
            int blue = baseColor.B + 30;
            int a = baseColor.A;
            red = ((red > 255) ? 255 : red);
            green = ((green > 255) ? 255 : green);
            blue = ((blue > 255) ? 255 : blue);
            return Color.FromArgb(a, red, green, blue);
        }

        /// <summary>
        /// Subtracts 30 per channel, floored at 0, and keeps alpha: (20, 100, 200) becomes (0, 70,
        /// 170).
        /// </summary>
        public static Color GetDarkerColor(Color baseColor)
        {
            int red = baseColor.R - 30;
            int green = baseColor.G - 30;
            int blue = baseColor.B - 30;
            int a = baseColor.A;
            red = ((red < 0) ? 0 : red);
            green = ((green < 0) ? 0 : green);
            blue = ((blue < 0) ? 0 : blue);
            return Color.FromArgb(a, red, green, blue);
        }

        /// <summary>
        /// Raises the largest channel by 50 (capped at 255) and lowers the others by 25 (floored at
        /// 0), or raises all three for a gray. It then lightens twice, or darkens twice when half
        /// the channel sum exceeds 200. Color1 (139, 168, 93) gives green 218, red 114 and blue 68.
        /// The sum 400 halves to exactly 200, so two lightenings give (174, 255, 128).
        /// </summary>
        public static Color GetStrongerColor(Color baseColor)
        {
            int red = baseColor.R;
            int green = baseColor.G;
            int blue = baseColor.B;
            int a = baseColor.A;
            int value = 50;
            int largest = Math.Max(Math.Max(red, green), blue);
            int raised = (largest + value > 255) ? 255 : (largest + value);
            if (red == largest && green == largest && blue == largest)
            {
                red = raised;
                green = raised;
                blue = raised;
            }
            else
            {
                // Each check lowers the other two channels, so on a two-way tie only the first of
                // red, green, blue is raised; the later checks no longer match.
                if (red == largest)
                {
                    red = raised;
                    green = ((green - value / 2 < 0) ? 0 : (green - value / 2));
                    blue = ((blue - value / 2 < 0) ? 0 : (blue - value / 2));
                }

                if (green == largest)
                {
                    green = raised;
                    red = ((red - value / 2 < 0) ? 0 : (red - value / 2));
                    blue = ((blue - value / 2 < 0) ? 0 : (blue - value / 2));
                }

                if (blue == largest)
                {
                    blue = raised;
                    green = ((green - value / 2 < 0) ? 0 : (green - value / 2));
                    red = ((red - value / 2 < 0) ? 0 : (red - value / 2));
                }
            }

            // Integer division: a channel sum of 401 halves to 200 and still lightens.
            if ((red + green + blue) / 2 > 200)
            {
                return GetDarkerColor(GetDarkerColor(Color.FromArgb(a, red, green, blue)));
            }

            return GetLighterColor(GetLighterColor(Color.FromArgb(a, red, green, blue)));
        }

        /// <summary>
        /// Uses the style's two form colors as the white and black ends of the gradient.
        /// </summary>
        public static Bitmap ReplacePictureColor(Bitmap basePicture, ColorStyles style)
        {
            return ReplacePictureColor(basePicture, ColorStyleManager.ToColor(ColorStyleManager.Inastance.GetStyle(Convert.ToString(style)).FormColor1), ColorStyleManager.ToColor(ColorStyleManager.Inastance.GetStyle(Convert.ToString(style)).FormColor2));
        }

        /// <summary>
        /// Maps pixel brightness onto a gradient from color2 at black to color1 at white, keeping
        /// alpha; edits the bitmap in place and returns that same bitmap.
        /// </summary>
        public static Bitmap ReplacePictureColor(Bitmap basePicture, Color color1, Color color2)
        {
            int redRange = color1.R - color2.R;
            int greenRange = color1.G - color2.G;
            int blueRange = color1.B - color2.B;
            float brightness = 0f;
            for (int i = 0; i < basePicture.Width; i++)
            {
                for (int j = 0; j < basePicture.Height; j++)
                {
                    Color pixel = basePicture.GetPixel(i, j);
                    if (pixel != Color.FromArgb(255, 0, 255, 0) && pixel.A != 0)
                    {
                        // Channel average scaled to 0–1. With color1 (139, 168, 93), color2 (44,
                        // 44, 44) and gray 128, brightness is about 0.502, so red becomes 44 + 95
                        // × 0.502, truncated to 91.
                        brightness = (pixel.R + pixel.G + pixel.B) / 3f / 255f;
                        pixel = Color.FromArgb(pixel.A, (int)(color2.R + redRange * brightness), (int)(color2.G + greenRange * brightness), (int)(color2.B + blueRange * brightness));
                        basePicture.SetPixel(i, j, pixel);
                    }
                }
            }

            return basePicture;
        }

        /// <summary>
        /// Replaces each eligible pixel's RGB with color but keeps its alpha, giving a flat tint
        /// that preserves soft edges; edits in place.
        /// </summary>
        public static Bitmap ReplacePictureColor(this Bitmap basePicture, Color color)
        {
            Color pixel = Color.White;
            for (int i = 0; i < basePicture.Width; i++)
            {
                for (int j = 0; j < basePicture.Height; j++)
                {
                    pixel = basePicture.GetPixel(i, j);
                    if (pixel != Color.FromArgb(255, 0, 255, 0) && pixel.A != 0)
                    {
                        basePicture.SetPixel(i, j, Color.FromArgb(pixel.A, color.R, color.G, color.B));
                    }
                }
            }

            return basePicture;
        }

        /// <summary>
        /// Each channel goes to 255 if it is at most 130, else to 0, and the result is then
        /// strengthened and lightened twice. (200, 200, 200) becomes black, which GetStrongerColor
        /// turns into (110, 110, 110) and the final lightenings into (170, 170, 170); (44, 44, 44)
        /// ends as white.
        /// </summary>
        public static Color GetInverseColor(Color baseColor)
        {
            int red = (baseColor.R <= 130) ? 255 : 0;
            int green = (baseColor.G <= 130) ? 255 : 0;
            int blue = (baseColor.B <= 130) ? 255 : 0;
            int a = baseColor.A;
            return GetLighterColor(GetLighterColor(GetStrongerColor(Color.FromArgb(a, red, green, blue))));
        }

        /// <summary>
        /// Converts an alpha level of 0–255 to a percent: 128 becomes about 50.2.
        /// </summary>
        public static Bitmap SetBitmapOpacity(Bitmap source, int opacityValue)
        {
            return SetBitmapOpacity(source, opacityValue * 100f / 255f);
        }

        /// <summary>
        /// Writes a new bitmap and leaves source untouched; skipped pixels are never written and
        /// keep the new bitmap's initial value. Alpha is multiplied by the clamped fraction and
        /// truncated: at 50%, 255 becomes 127.
        /// </summary>
        public static Bitmap SetBitmapOpacity(Bitmap source, float opacityPercent)
        {
            Bitmap bitmap = new Bitmap(source.Width, source.Height);
            // Mono's in-memory bitmaps report 0 dpi, which SetResolution refuses; they keep the default.
            if (source.HorizontalResolution > 0 && source.VerticalResolution > 0)
                bitmap.SetResolution(source.HorizontalResolution, source.VerticalResolution);
            Color pixel = Color.FromArgb(255, 255, 255, 255);
            float opacity = (opacityPercent >= 100f) ? 1f : ((opacityPercent <= 0f) ? 0f : (opacityPercent / 100f));
            for (int i = 0; i < bitmap.Width; i++)
            {
                for (int j = 0; j < bitmap.Height; j++)
                {
                    pixel = source.GetPixel(i, j);
                    if (pixel != Color.FromArgb(255, 0, 255, 0) && pixel.A != 0)
                    {
                        bitmap.SetPixel(i, j, Color.FromArgb((int)(pixel.A * opacity), pixel.R, pixel.G, pixel.B));
                    }
                }
            }

            return bitmap;
        }

        [Serializable]
        public class ComboBoxPropertyEditor : UITypeEditor
        {
            private ListBox myComboBox;

            private IWindowsFormsEditorService editorService;

            /// <summary>
            /// Shared by all instances. EditValue resets it to null after each drop-down, so it
            /// must be filled again before every edit.
            /// </summary>
            public static string[] ItemList;

            private ComboBoxPropertyEditor()
            {
                myComboBox = new ListBox();
                myComboBox.BorderStyle = BorderStyle.None;
                myComboBox.Click += ComboListClick;
            }

            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                try
                {
                    myComboBox.Items.Clear();
                    if (ItemList != null)
                    {
                        myComboBox.Items.AddRange(ItemList);
                    }
                    else
                    {
                        myComboBox.Items.Clear();
                    }

                    myComboBox.Height = myComboBox.PreferredHeight;
                    editorService = ((provider != null) ? ((IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService))) : null);
                    if (editorService != null)
                    {
                        // Blocks until ComboListClick closes the drop-down.
                        editorService.DropDownControl(myComboBox);
                        ItemList = null;
                        // With nothing selected this throws, and the catch returns the unchanged
                        // value.
                        return myComboBox.SelectedItem.ToString();
                    }
                }
                catch
                {
                }

                return value;
            }

            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.DropDown;
            }

            private void ComboListClick(object sender, EventArgs e)
            {
                editorService.CloseDropDown();
            }
        }
    }
}
