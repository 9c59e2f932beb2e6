using System;
using System.Windows.Forms;

namespace SoltaLor.SharedNet20
{
    /// <summary>
    /// The message boxes the shared forms show, captioned with the product name.
    /// </summary>
    public static class Dialogs
    {
        public static void ShowException(Exception exception, string message)
        {
            MessageBox.Show(string.Format("{0}{1}{1}{2}", message, Environment.NewLine, exception.Message), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowInformation(string message)
        {
            MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>Asks Yes/No, or Yes/No/Cancel when cancel is allowed; returns the answer.</summary>
        public static DialogResult ShowQuestion(string message, bool allowCancel)
        {
            return MessageBox.Show(message, Application.ProductName, allowCancel ? MessageBoxButtons.YesNoCancel : MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
    }
}
