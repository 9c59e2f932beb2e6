using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Drawing;
using System.Globalization;


namespace DorneBex
{
    /// <summary>
    /// Process-wide holder of the named color styles, loaded once when the single instance is
    /// built.
    /// </summary>
    public class ColorStyleManager
    {
        #region Member

        public static ColorStyleManager Inastance
        {
            get
            {
                // Created on first access, and the constructor loads the style config at that
                // moment.
                if (mInstance == null)
                {
                    mInstance = new ColorStyleManager();
                }

                return mInstance;
            }
        }
        static ColorStyleManager mInstance = null;



        /// <summary>
        ///  Build init instance.
        /// </summary>
        ColorStyleManager()
        {
            mColorStyles = new List<ColorStyle>();
            LoadStyleConfig();
        }

        public ColorStyle CurrentStyle
        {
            get
            {
                if (null == mCurrentStyle)
                {
                    // GetStyle returns a new ColorStyle when no name matches, so CurrentStyle is
                    // never null.
                    mCurrentStyle = GetStyle(DefaultStyle.ToString());
                }

                return mCurrentStyle;
            }
        }
        ColorStyle mCurrentStyle;

        public static ColorStyles DefaultStyle
        {
            get { return mSysDefaultStyle; }
            set { mSysDefaultStyle = value; }
        }
        static ColorStyles mSysDefaultStyle = ColorStyles.Default;

        #endregion

        #region Public Function.

        /// <summary>
        /// Get current string value style model.
        /// </summary>
        /// <param name="styleName">string value style name from enum. </param>
        /// <returns> ColorStyle if get it, else a new default ColorStyle.</returns>
        public ColorStyle GetStyle(string styleName)
        {
            if (null != mColorStyles && mColorStyles.Count != 0)
            {
                foreach (var c in mColorStyles)
                {
                    if (c.Name == styleName)
                    {
                        return c;
                    }
                }
            }

            // An unknown name, or an empty or null list, gives a fresh default.
            return new ColorStyle();
        }

        #endregion

        #region Internal Function.

        void LoadStyleConfig()
        {
            XmlSerializer xs = new XmlSerializer(typeof(List<ColorStyle>));

            // To load xml configs.
            if (File.Exists("ColorStyle.config"))
            {
                // A ColorStyle.config in the working directory takes precedence over the embedded
                // resource; the return skips the resource.
                // The 'as' cast gives null if the root is not a List<ColorStyle>; GetStyle then
                // falls back to a new default style.
                using (FileStream f = File.Open("ColorStyle.config",
                    FileMode.Open, FileAccess.Read))
                    mColorStyles = xs.Deserialize(f) as List<ColorStyle>;
                return;
            }


            // To load internal resource's styles.
            MemoryStream m = new MemoryStream(Properties.ImageResources.ColorStyle_config);
            mColorStyles = xs.Deserialize(m) as List<ColorStyle>;
            m.Close();

        }

        void SaveStyleConfig()
        {
            XmlSerializer xs = new XmlSerializer(typeof(List<ColorStyle>));
            FileStream f = File.Open("ColorStyle.config",
                FileMode.Create, FileAccess.Write);

            xs.Serialize(f, mColorStyles);
            f.Close();
        }
        #endregion
        #region Style List Function.


        /// <summary>
        /// To Get string value style name array.
        /// </summary>
        /// <returns></returns>
        public string[] GetStyleList()
        {
            // Names come from the enum, not from the loaded styles, so a listed name may have no
            // config entry and resolve to a default style.
            return Enum.GetNames(typeof(ColorStyles));
        }

        #endregion

        #region Static Function.

        public static Color ToColor(string HEXColor)
        {
            // Parsed as 32-bit ARGB: "FF2C2C2C" gives alpha 255 and RGB 44,44,44, while six digits
            // such as "2C2C2C" give alpha 0. Non-hex text throws FormatException.
            return Color.FromArgb(int.Parse(HEXColor, NumberStyles.HexNumber));
        }
        #endregion

        #region Internal Member Element

        List<ColorStyle> mColorStyles;

        #endregion

    }


}
