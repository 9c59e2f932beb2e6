/*
 * Extends DataGridView with a 3D border, Enter that clicks the form's accept button, and a
 * right-click that moves the current cell without losing a selection that already includes the
 * clicked row. It also keeps a row selected whenever there is a current row. The right-click
 * handler saves row indexes with GetSelectedIndexes and restores them with SelectRows.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace SoltaLor.SharedNet20.Controls.Standard
{
    /// <summary>
    /// This is custom implementation of instance on standard .Net DataGridView class. 
    /// It uses little bit different default settings and some features were added.
    /// To implement this class use namespace decoration:
    ///     using SoltaLor.SharedNet20.Controls.Standard;
    /// </summary>
    /// <example>
    /// <code>
    /// ucDataGridView lv = new ucDataGridView();
    /// </code>
    /// </example>
    public class ucDataGridView : DataGridView
    {
        public ucDataGridView()
        {
            InitializeComponent();
        }

        #region Control creation and initialization
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            this.SuspendLayout();

            this.BorderStyle = BorderStyle.Fixed3D;
            this.MouseDown += new MouseEventHandler(ucDataGridView_MouseDown);

            ((System.ComponentModel.ISupportInitialize)this).EndInit();
            this.ResumeLayout(false);
        }

        private void ucDataGridView_MouseDown(object sender, MouseEventArgs e)
        {
            // Left clicks and empty grids are left to the base control.
            if (Rows.Count == 0 || e.Button != MouseButtons.Right)
            {
                return;
            }

            DataGridView.HitTestInfo hti = HitTest(e.X, e.Y);
            if (hti.Type == DataGridViewHitTestType.Cell)
            {
                bool selected = Rows[hti.RowIndex].Selected;
                int[] selectedIndexes = null;
                // Moving CurrentCell can reset the selection, so the selected indexes are saved
                // first when the clicked row is already selected. For example, with rows 1, 3 and
                // 4 selected and row 3 right-clicked, the current cell moves to row 3 and rows 1,
                // 3 and 4 are selected again.
                if (selected)
                {
                    SuspendLayout();
                    selectedIndexes = GetSelectedIndexes();
                }

                this.CurrentCell = Rows[hti.RowIndex].Cells[hti.ColumnIndex];
                
                if (selected)
                {
                    SelectRows(selectedIndexes);
                    ResumeLayout();
                }
            }
        }

        public int[] GetSelectedIndexes()
        {
            // Indexes come in SelectedRows order.
            int[] selection = new int[this.SelectedRows.Count];
            for (int i = 0; i < this.SelectedRows.Count; i++)
            {
                selection[i] = this.SelectedRows[i].Index;
            }

            return selection;
        }

        public void SelectRows(int[] indexes)
        {
            foreach (int index in indexes)
            {
                // Only adds to the selection, and skips indexes outside 0 to Rows.Count - 1.
                if (index < this.Rows.Count && index > -1) { Rows[index].Selected = true; }
            }
        }

        #endregion

        #region Event handlers

        protected override void OnKeyDown(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return :
                    Form f = this.FindForm();
                    if (f != null)
                    {
                        if (f.AcceptButton != null)
                        {
                            f.AcceptButton.PerformClick();
                        }
                    }
                    // Handled is set even when there is no form or accept button.
                    e.Handled = true;
                    break;
            }

            base.OnKeyDown(e);
        }

        protected override void OnSelectionChanged(EventArgs e)
        {
            // If the selection empties while a current row exists, that row is selected again.
            // This raises this method once more, now with a non-empty selection.
            if (SelectedRows.Count == 0 && CurrentRow != null) { CurrentRow.Selected = true; }

            base.OnSelectionChanged(e);
        }

        protected override void OnEnter(EventArgs e)
        {
        }

        #endregion

    }
}
