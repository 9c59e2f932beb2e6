/*
 * A single-line TextBox with dark default colors. Its background comes either from a named color
 * style or, when the style is None, from a freely set Color1. Setting Style to anything but None
 * loads that ColorStyle. It derives Color1 from a lighter form color and Color2 from the second
 * form color, applies them with the title text color, and makes the Color1 and Color2 setters
 * ignore new values while that style is held. Enabling or disabling repaints through DrawThis,
 * which darkens the background while disabled and restores Color1 otherwise.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;
using DorneBex;
using System.Drawing.Drawing2D;
using StyledControls;

namespace DorneBex
{
    public class AxiomTextBox : TextBox
        , IAxiom
    {
        #region Member

        public AxiomTextBox()
        {
             // mStyle starts as the Name of whatever GetStyle returns for None: the matching
             // configured style or a new default ColorStyle. mColorStyle stays null, so Color1 and
             // Color2 accept values until a style other than None is set.
             mStyle = ColorStyleManager.Inastance.
                GetStyle(ColorStyles.None.ToString()).Name;

            this.BackColor = Color.FromArgb(31, 31, 31);
            this.ForeColor = Color.White;
            this.Multiline = false;
            this.BorderStyle = BorderStyle.FixedSingle;

            
        }


        /// <summary>
        /// The style applied by the Style setter. Null means no style is held, which, like a style
        /// named None, lets Color1 and Color2 be set directly.
        /// </summary>
        ColorStyle mColorStyle;


        /// <summary>
        /// Control's Background color.
        /// </summary>
        [Category("Custom")]
        [Browsable(true)]
        [Description("Background color")]
        public Color Color1
        {
            get { return mColor1; }
            // While a style other than None is held, the value is dropped silently, so a caller
            // cannot overwrite the style's colors.
            set
            {
                if (null == mColorStyle)
                {
                    mColor1 = value;
                    Refresh();
                    return;
                }
               
                if (null != mColorStyle &&
                    mColorStyle.Name == ColorStyles.None.ToString())
                {
                    mColor1 = value;
                    Refresh();
                }
            }
        }
       /// <summary>
       /// DrawThis uses this as the background while enabled; the Style setter replaces it.
       /// </summary>
       Color mColor1 = Color.FromArgb(0x2c, 0x2c, 0x2c);
        

        /// <summary>
        /// Control's Background gradient color.
        /// </summary>
        [Category("Custom")]
        [Browsable(true)]
        [Description("Gradient color 2, bottom color.")]
        [ReadOnly(true)]
        public Color Color2
        {
            get { return mColor2; }
            set
            {
                if (null == mColorStyle)
                {
                    mColor2 = value;
                    Refresh();
                    return;
                }
               
                if (null != mColorStyle &&
                    mColorStyle.Name == ColorStyles.None.ToString())
                {
                    mColor2 = value;
                    Refresh();
                }
            }
        }
        Color mColor2 = Color.FromArgb(0x8b, 0xa8, 0x5d);

        string mStyle;

        /// <summary>
        /// Set Style.
        /// </summary>
        [Description("Set colors from predefined color styles")]
        [DisplayName("Color Style")]
        [Category("Custom")]
        [Editor(typeof(Utilities.ComboBoxPropertyEditor),
            typeof(UITypeEditor))]
        [Browsable(true)]
        public string Style
        {
            get
            {
                // Fills the editor's item list with every ColorStyles name on each read, so the
                // dropdown named in the Editor attribute offers them.
                Utilities.ComboBoxPropertyEditor.ItemList =
                    ColorStyleManager.Inastance.GetStyleList();
                return mStyle;
            }
            set
            {
                mStyle = value;
                // Any name other than None is looked up; an unknown name yields a new default
                // ColorStyle rather than an error.
                if (mStyle != ColorStyles.None.ToString())
                {
                    // Get Style
                    mColorStyle = ColorStyleManager.Inastance.GetStyle(value);

                    // Set parameter.
                    mColor1 = Utilities.GetLighterColor(
                        ColorStyleManager.ToColor(mColorStyle.FormColor1));
                    mColor2 = ColorStyleManager.ToColor(mColorStyle.FormColor2);


                    // BackColor is set before DrawThis, so a disabled box ends up with a darkened
                    // version of the new Color1.
                    this.BackColor = mColor1;
                    ForeColor = ColorStyleManager.ToColor(
                        mColorStyle.FormTitleTextColor);

                    DrawThis();
                    Refresh();
                    return;
                }
                
                // Choosing None keeps the current colors and only releases the style, letting
                // Color1 and Color2 be set again.
                mColorStyle = null;
            }
        }

        

        #endregion

        #region Member Function.

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            DrawThis();
            Refresh();
        }

        /// <summary>
        /// When disabled, this darkens whatever BackColor currently is, so the result depends on
        /// the prior BackColor; when enabled, it resets BackColor to Color1.
        /// </summary>
        void DrawThis()
        {
            if (!Enabled)
            {
                BackColor = Utilities.GetDarkerColor(BackColor);
                
                return;
            }
            BackColor = Color1;
        }
        #endregion

    }
}
