/*
 * Exercises the shared exception dialog, saved form placement and the selection helpers of the
 * shared grid control. The dialog is built either by the client's thread-exception handler or
 * directly through its non-public constructor. Its private click handlers are called through
 * reflection, and any modal box they open is answered with Ui.Answer, whose Dispose asserts that
 * every queued answer was used. Placement is checked by closing a form under a unique name and
 * reading FormSettings back.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SoltaLor.SharedNet20;
using SoltaLor.SharedNet20.Controls.Standard;
using SoltaLor.SharedNet20.Forms;
using Xunit;

namespace FBLimiter.Tests
{
    public class SharedNet20Tests
    {
        /// <summary>
        /// The dialog's constructor that takes the exception is not public, so Activator is told to
        /// include non-public instance constructors.
        /// </summary>
        private static Form Handler(Exception ex)
        {
            return (Form)Activator.CreateInstance(typeof(formExceptionHandler), System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new object[] { ex }, null);
        }

        /// <summary>
        /// Throwing and catching gives the exception a stack trace, an inner exception and a Data
        /// entry, so the report has all three to show.
        /// </summary>
        private static Exception Thrown()
        {
            try
            {
                throw new InvalidOperationException("outer", new ArgumentException("inner"));
            }
            catch (Exception ex)
            {
                ex.Data["site"] = "youtube.com";
                return ex;
            }
        }

        [Fact]
        public void UnhandledClientExceptionOpensTheDialogWithDescriptionAndDetails()
        {
            Form shown = null;
            string[] tabs = null;
            string message = null;
            // Two answers, in order: the first reads the dialog's tab titles and details text and
            // then clicks Close; the second answers Yes to the confirmation that closing asks for.
            using (Ui.Answer(f =>
            {
                shown = f;
                message = f.Controls.Find("txtDetailsMessage", true).Single().Text;
                tabs = f.Controls.Find("tabControlMain", true).Cast<TabControl>().Single().TabPages.Cast<TabPage>().Select(t => t.Text.Trim()).ToArray();
                f.Controls.Find("btnClose", true).Cast<Button>().Single().PerformClick();
            }, Ui.Close(DialogResult.Yes)))
                Ui.Call(typeof(Program), "Application_ThreadException", null, new System.Threading.ThreadExceptionEventArgs(Thrown()));
            Assert.IsType<formExceptionHandler>(shown);
            Assert.Equal(new[] { "Description", "Details" }, tabs);
            Assert.Contains("outer", message);
            Assert.Contains("Inner Exception 1:", message);
        }

        [Fact]
        public void ExceptionDetailsAreSavedCopiedAndReported()
        {
            using (Form handler = Handler(Thrown()))
            {
                string file = Path.GetTempFileName();
                // WriteExceptionFile is expected to return true, and the file must hold the
                // message, the Data entry and the inner exception.
                Assert.True((bool)Ui.Call(handler, "WriteExceptionFile", file));
                string saved = File.ReadAllText(file);
                Assert.Contains("Message:", saved);
                Assert.Contains("site: youtube.com", saved);
                Assert.Contains("Inner Exception 1:", saved);

                // Copying shows a message box, which is answered with OK; the clipboard must then
                // hold exactly the text of the saved file.
                using (Ui.Answer(Ui.Close(DialogResult.OK)))
                    Ui.Call(handler, "btnCopyToClipboard_Click", null, EventArgs.Empty);
                Assert.Equal(saved, Clipboard.GetText());

                string outbox = Path.GetTempFileName();
                // Points MAPI_OUTBOX at a temp file, from which the sent message is read back; it
                // must hold the subject and the Data entry.
                Environment.SetEnvironmentVariable("MAPI_OUTBOX", outbox);
                handler.Show();
                Ui.Call(handler, "btnSendEmail_Click", null, EventArgs.Empty);
                string mail = File.ReadAllText(outbox);
                Assert.StartsWith("To: exceptions@vendor.example <exceptions@vendor.example>", mail);
                Assert.Contains("Subject: Exception Report for", mail);
                Assert.Contains("site: youtube.com", mail);
            }
        }

        [Fact]
        public void ClosingUnreportedAsksAndNoKeepsTheDialogOpen()
        {
            using (Form handler = Handler(Thrown()))
            {
                // Answering No to the close confirmation keeps DialogResult at None, so the dialog
                // stays open; answering Yes closes it with Cancel.
                using (Ui.Answer(Ui.Close(DialogResult.No)))
                    Ui.Call(handler, "btnClose_Click", null, EventArgs.Empty);
                Assert.Equal(DialogResult.None, handler.DialogResult);
                using (Ui.Answer(Ui.Close(DialogResult.Yes)))
                    Ui.Call(handler, "btnClose_Click", null, EventArgs.Empty);
                Assert.Equal(DialogResult.Cancel, handler.DialogResult);
            }
        }

        private class PlacedForm : formBase
        {
            public PlacedForm(string name, FormBorderStyle border)
            {
                Name = name;
                FormBorderStyle = border;
                StartPosition = FormStartPosition.Manual;
            }
        }

        [Fact]
        public void FormsReopenWhereTheyWereClosedAndOnlyNormalBoundsAreSaved()
        {
            // A fresh name on each run ensures that no setting exists yet, as the first assert
            // checks.
            string name = "placed" + Guid.NewGuid().ToString("N");
            Assert.Null(FormSettings.GetSetting(name));
            using (PlacedForm form = new PlacedForm(name, FormBorderStyle.Sizable))
            {
                form.Show();
                form.Location = new Point(40, 50);
                form.Size = new Size(300, 200);
                form.Close();
            }
            FormSettings saved = FormSettings.GetSetting(name);
            Assert.Equal(new Point(40, 50), saved.Location);
            Assert.Equal(new Size(300, 200), saved.Size);

            using (PlacedForm form = new PlacedForm(name, FormBorderStyle.Sizable))
            {
                form.Show();
                // On reopening, the stored location is applied.
                Assert.Equal(new Point(40, 50), form.Location);
                // Closing while minimized must store the Normal state and keep the 300 by 200 size
                // from the earlier normal bounds.
                form.WindowState = FormWindowState.Minimized;
                form.Close();
            }
            saved = FormSettings.GetSetting(name);
            Assert.Equal(FormWindowState.Normal, saved.WindowState);
            Assert.Equal(new Size(300, 200), saved.Size);
        }

        [Fact]
        public void GridSelectsRowsByIndexAndARightClickKeepsTheSelection()
        {
            using (Form form = new Form())
            {
                ucDataGridView grid = new ucDataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
                grid.Columns.Add("site", "Site");
                for (int i = 0; i < 4; i++)
                    grid.Rows.Add("row" + i);
                form.Controls.Add(grid);
                form.Show();
                // With no row selected, the current row on its own counts as selected.
                grid.CurrentCell = grid[0, 1];
                grid.ClearSelection();
                Assert.Equal(new[] { 1 }, grid.GetSelectedIndexes());
                // Indexes 9 and -1 lie outside the four rows and are expected to be ignored, which
                // leaves rows 1 and 3.
                grid.SelectRows(new[] { 3, 9, -1 });
                Assert.Equal(new[] { 1, 3 }, grid.GetSelectedIndexes().OrderBy(i => i));

                Rectangle cell = grid.GetCellDisplayRectangle(0, 3, false);
                // A right click inside a row that is already selected keeps the selection and only
                // moves the current cell to that row.
                Ui.Call(grid, "ucDataGridView_MouseDown", grid, new MouseEventArgs(MouseButtons.Right, 1, cell.X + 2, cell.Y + 2, 0));
                Assert.Equal(new[] { 1, 3 }, grid.GetSelectedIndexes().OrderBy(i => i));
                Assert.Equal(3, grid.CurrentCell.RowIndex);

                cell = grid.GetCellDisplayRectangle(0, 0, false);
                // A right click on a row outside the selection replaces it with that row alone.
                Ui.Call(grid, "ucDataGridView_MouseDown", grid, new MouseEventArgs(MouseButtons.Right, 1, cell.X + 2, cell.Y + 2, 0));
                Assert.Equal(new[] { 0 }, grid.GetSelectedIndexes());
            }
        }
    }
}
