using System.Diagnostics;
using System.Windows.Forms;

namespace SoltaLor.SharedNet20
{
    /// <summary>
    /// Opens a help topic: a page or file the system opens. An empty topic opens nothing.
    /// </summary>
    public static class ProductHelp
    {
        /// <returns>true only when the topic opened.</returns>
        public static bool OpenHelpTopic(IWin32Window owner, string topic)
        {
            if (string.IsNullOrEmpty(topic))
                return false;
            try
            {
                Process.Start(topic);
                return true;
            }
            catch (System.Exception ex)
            {
                Dialogs.ShowException(ex, topic);
                return false;
            }
        }
    }
}
