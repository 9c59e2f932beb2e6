/*
 * Shows the wait cursor on a form for the life of a using block, and Dispose puts back the cursor
 * the form had before. With no form, including a control that is not on one, nothing changes.
 */
using System;
using System.Windows.Forms;

namespace SoltaLor.SharedNet20
{
    public class WaitNotifier : IDisposable
    {
        private Form form;
        private Cursor cursor;

        public WaitNotifier(Form form)
        {
            this.form = form;
            if (form != null)
            {
                this.cursor = form.Cursor;
                form.Cursor = Cursors.WaitCursor;
            }
        }

        public WaitNotifier(Control control) : this(control.FindForm()) { }

        public void Dispose()
        {
            if (form != null)
            {
                form.Cursor = cursor;
            }
        }
    }

}
