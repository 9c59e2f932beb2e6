using System.Windows.Forms;

namespace DorneBex
{
    /// <summary>A group box whose caption is drawn in white over the form's background.</summary>
    public class AxiomGroupBox : GroupBox
    {
        public AxiomGroupBox()
        {
            ForeColor = System.Drawing.Color.White;
        }
    }
}
