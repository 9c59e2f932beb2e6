using System.Drawing;

namespace DorneBex
{
    /// <summary>
    /// A styled form that gives its transparent AxiomButtons the image they show through:
    /// its background image, or a plain fill of its back colour.
    /// </summary>
    public class AxiomForm : BaseForm
    {
        public Image ImageForTransparentControls
        {
            get
            {
                if (BackgroundImage != null)
                    return BackgroundImage;
                Bitmap plain = new Bitmap(ClientSize.Width, ClientSize.Height);
                using (Graphics g = Graphics.FromImage(plain))
                    g.Clear(BackColor);
                return plain;
            }
        }
    }
}
