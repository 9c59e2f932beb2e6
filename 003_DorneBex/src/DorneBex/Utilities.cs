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

        public static Color GetLighterColor(Color baseColor)
        {
            // Adds 30 to each channel, caps it at 255 and keeps alpha. For example, (240, 100, 0)
            // becomes (255, 130, 30).
            int num = baseColor.R + 30;
            int num2 = baseColor.G + 30;
            int num3 = baseColor.B + 30;
            int a = baseColor.A;
            num = ((num > 255) ? 255 : num);
            num2 = ((num2 > 255) ? 255 : num2);
            num3 = ((num3 > 255) ? 255 : num3);
            return Color.FromArgb(a, num, num2, num3);
        }

        public static Color GetDarkerColor(Color baseColor)
        {
            // Subtracts 30 from each channel, floors it at 0 and keeps alpha. For example, (20,
            // 100, 255) becomes (0, 70, 225).
            int num = baseColor.R - 30;
            int num2 = baseColor.G - 30;
            int num3 = baseColor.B - 30;
            int a = baseColor.A;
            num = ((num < 0) ? 0 : num);
            num2 = ((num2 < 0) ? 0 : num2);
            num3 = ((num3 < 0) ? 0 : num3);
            return Color.FromArgb(a, num, num2, num3);
        }

        public static Color GetStrongerColor(Color baseColor)
        {
            int num = baseColor.R;
            int num2 = baseColor.G;
            int num3 = baseColor.B;
            int a = baseColor.A;
            // The largest channel is raised by 50, capped at 255. The other channels are lowered
            // by 25, floored at 0.
            int value = 50;
            int num4 = Math.Max(Math.Max(num, num2), num3);
            int num5 = (num4 + value > 255) ? 255 : (num4 + value);
            // A grey input keeps its channels equal and raises them together.
            if (num == num4 && num2 == num4 && num3 == num4)
            {
                num = num5;
                num2 = num5;
                num3 = num5;
            }
            else
            {
                // When two channels tie for the largest, the earlier branch lowers the later one,
                // so red wins over green and green over blue. For example, (200, 200, 0) becomes
                // (250, 175, 0).
                if (num == num4)
                {
                    num = num5;
                    num2 = ((num2 - value / 2 < 0) ? 0 : (num2 - value / 2));
                    num3 = ((num3 - value / 2 < 0) ? 0 : (num3 - value / 2));
                }

                if (num2 == num4)
                {
                    num2 = num5;
                    num = ((num - value / 2 < 0) ? 0 : (num - value / 2));
                    num3 = ((num3 - value / 2 < 0) ? 0 : (num3 - value / 2));
                }

                if (num3 == num4)
                {
                    num3 = num5;
                    num2 = ((num2 - value / 2 < 0) ? 0 : (num2 - value / 2));
                    num = ((num - value / 2 < 0) ? 0 : (num - value / 2));
                }
            }

            // The sum is halved rather than averaged, so totals of 402 or more are darkened by 60
            // and the rest are lightened by 60. For example, (250, 175, 0) ends as (190, 115, 0).
            if ((num + num2 + num3) / 2 > 200)
            {
                return GetDarkerColor(GetDarkerColor(Color.FromArgb(a, num, num2, num3)));
            }

            return GetLighterColor(GetLighterColor(Color.FromArgb(a, num, num2, num3)));
        }

        public static Bitmap ReplacePictureColor(Bitmap basePicture, ColorStyles style)
        {
            // The style is looked up by its name, and its two form colours become the bright and
            // dark ends of the ramp.
            return ReplacePictureColor(basePicture, ColorStyleManager.ToColor(ColorStyleManager.Inastance.GetStyle(Convert.ToString(style)).FormColor1), ColorStyleManager.ToColor(ColorStyleManager.Inastance.GetStyle(Convert.ToString(style)).FormColor2));
        }

        public static Bitmap ReplacePictureColor(Bitmap basePicture, Color color1, Color color2)
        {
            // Recolours the given bitmap in place and returns that same instance.
            Bitmap bitmap = basePicture;
            int num = color1.R - color2.R;
            int num2 = color1.G - color2.G;
            int num3 = color1.B - color2.B;
            float num4 = 0f;
            for (int i = 0; i < bitmap.Width; i++)
            {
                for (int j = 0; j < bitmap.Height; j++)
                {
                    Color pixel = bitmap.GetPixel(i, j);
                    // Opaque pure green and fully transparent pixels are left untouched.
                    if (pixel != Color.FromArgb(255, 0, 255, 0) && pixel.A != 0)
                    {
                        // Pixel brightness from 0 to 1 maps linearly from color2 to color1. With
                        // color1 (255, 0, 0) and color2 black, grey 128 gives a red of about 128.
                        num4 = (float)(pixel.R + pixel.G + pixel.B) / 3f / 255f;
                        pixel = Color.FromArgb(pixel.A, (int)(color2.R + num * num4), (int)(color2.G + num2 * num4), (int)(color2.B + num3 * num4));
                        bitmap.SetPixel(i, j, pixel);
                    }
                }
            }

            return bitmap;
        }

        public static Bitmap ReplacePictureColor(this Bitmap basePicture, Color color)
        {
            Bitmap bitmap = basePicture;
            Color pixel = Color.White;
            for (int i = 0; i < bitmap.Width; i++)
            {
                for (int j = 0; j < bitmap.Height; j++)
                {
                    pixel = bitmap.GetPixel(i, j);
                    if (pixel != Color.FromArgb(255, 0, 255, 0) && pixel.A != 0)
                    {
                        // Keeps each pixel's alpha and replaces only its RGB values.
                        Color color2 = Color.FromArgb(pixel.A, color.R, color.G, color.B);
                        bitmap.SetPixel(i, j, color2);
                    }
                }
            }

            return bitmap;
        }

        public static Color GetInverseColor(Color baseColor)
        {
            // Each channel snaps to 255 when it is 130 or less and to 0 otherwise. The result is
            // then strengthened and lightened twice.
            int num = (baseColor.R <= 130) ? 255 : 0;
            int num2 = (baseColor.G <= 130) ? 255 : 0;
            int num3 = (baseColor.B <= 130) ? 255 : 0;
            int a = baseColor.A;
            return GetLighterColor(GetLighterColor(GetStrongerColor(Color.FromArgb(a, num, num2, num3))));
        }

        public static Bitmap SetBitmapOpacity(Bitmap source, int opacityValue)
        {
            // Maps 0 to 255 onto a percentage, so 128 becomes about 50.2 percent.
            return SetBitmapOpacity(source, (float)opacityValue * 100f / 255f);
        }

        public static Bitmap SetBitmapOpacity(Bitmap source, float opacityPercent)
        {
            // Writes into a new bitmap and leaves the source unchanged. Green-key and transparent
            // pixels stay transparent in the result.
            Bitmap bitmap = new Bitmap(source.Width, source.Height);
            // Mono's in-memory bitmaps report 0 dpi, which SetResolution refuses; they keep the default.
            if (source.HorizontalResolution > 0 && source.VerticalResolution > 0)
                bitmap.SetResolution(source.HorizontalResolution, source.VerticalResolution);
            Color pixel = Color.FromArgb(255, 255, 255, 255);
            // The percentage is clamped to the range 0 to 100 and scales alpha. At 50 percent,
            // alpha 255 becomes 127.
            float num = (opacityPercent >= 100f) ? 1f : ((opacityPercent <= 0f) ? 0f : ((float)opacityPercent / 100f));
            for (int i = 0; i < bitmap.Width; i++)
            {
                for (int j = 0; j < bitmap.Height; j++)
                {
                    pixel = source.GetPixel(i, j);
                    if (pixel != Color.FromArgb(255, 0, 255, 0) && pixel.A != 0)
                    {
                        Color color = Color.FromArgb((int)((float)(int)pixel.A * num), pixel.R, pixel.G, pixel.B);
                        bitmap.SetPixel(i, j, color);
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
                        // Blocks until a click in the list closes the drop-down.
                        editorService.DropDownControl(myComboBox);
                        ItemList = null;
                        // With no selection, SelectedItem is null, so the exception is swallowed
                        // and the original value is returned.
                        return myComboBox.SelectedItem.ToString();
                    }
                }
                catch
                {
                }

                // Also reached when no editor service is available.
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
