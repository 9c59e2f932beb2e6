/*
 * A context menu strip whose colours come from a named style. Setting Style reads the form, button
 * and text colours of that style from ColorStyleManager and repaints. The constructor installs
 * AxiomToolStripRenderer first and then applies the Default style, so a new menu starts with that
 * style's colours.
 */
using System.Drawing;
using System.Windows.Forms;
using StyledControls;

namespace DorneBex
{
    /// <summary>
    /// A context menu painted by AxiomToolStripRenderer in the colours of its style.
    /// </summary>
    public class AxiomContextMenuStrip : ContextMenuStrip, IAxiom
    {
        private string style = ColorStyles.Default.ToString();
        /// <summary>
        /// Button colour used until a style is applied.
        /// </summary>
        private Color buttonColor = Color.FromArgb(139, 168, 93);

        public AxiomContextMenuStrip()
        {
            Renderer = new AxiomToolStripRenderer();
            Style = style;
        }

        public Color Color1 { get; set; }
        public Color Color2 { get; set; }

        public Color ButtonColor
        {
            get { return buttonColor; }
            set { buttonColor = value; }
        }

        /// <summary>Takes the colours of the named style; None keeps the current ones.</summary>
        public string Style
        {
            get { return style; }
            set
            {
                style = value;
                if (value == ColorStyles.None.ToString())
                    return;
                // Any name other than None is passed to ColorStyleManager as given. Color1 and
                // Color2 come from the style's form colours, and the button colour from
                // ButtonColor1.
                ColorStyle colorStyle = ColorStyleManager.Inastance.GetStyle(value);
                Color1 = ColorStyleManager.ToColor(colorStyle.FormColor1);
                Color2 = ColorStyleManager.ToColor(colorStyle.FormColor2);
                buttonColor = ColorStyleManager.ToColor(colorStyle.ButtonColor1);
                ForeColor = ColorStyleManager.ToColor(colorStyle.ButtonTextColor);
                Invalidate();
            }
        }
    }
}
