/*
 * Immutable bundle of everything one combo box paint call needs: the target Graphics, the area,
 * the text, the visual state and three colours.
 */
using System;
using System.Drawing;

namespace DorneBex
{
    /// <summary>What AxiomComboBoxRenderer.Draw paints: the area, the text, the state and colours.</summary>
    public class AxiomComboBoxRendererEventArgs : EventArgs
    {
        /// <summary>
        /// The four looks a combo can be drawn in: normal, under the pointer, pressed and disabled.
        /// </summary>
        public enum ComboState { Normal, Over, Down, Disabled }

        public Graphics Graphics { get; private set; }
        public Rectangle AreaToDraw { get; private set; }
        public string Text { get; private set; }
        public ComboState State { get; private set; }
        /// <summary>
        /// The colours are stored exactly as passed; the constructor neither checks them nor
        /// supplies defaults.
        /// </summary>
        public Color Color1 { get; private set; }
        public Color Color2 { get; private set; }
        public Color ForeColor { get; private set; }

        public AxiomComboBoxRendererEventArgs(Graphics graphics, Rectangle areaToDraw, string text, ComboState state, Color color1, Color color2, Color foreColor)
        {
            Graphics = graphics;
            AreaToDraw = areaToDraw;
            Text = text;
            State = state;
            Color1 = color1;
            Color2 = color2;
            ForeColor = foreColor;
        }
    }
}
