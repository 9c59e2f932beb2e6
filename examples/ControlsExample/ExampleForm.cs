/*
 * Runs a demo window with DorneBex controls on one tab page and SharedNet20's grid on another.
 * Small handlers make each control visibly react: the slider updates a label, the message box
 * answer can flip the check box, the grid reports its selection, and a drop-down switches pages
 * through AxiomTabControl.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DorneBex;
using SoltaLor.SharedNet20.Controls.Standard;

namespace ControlsExample
{
    /// <summary>
    /// One form (a DorneBex BaseForm) with the library controls the client does not use: check box,
    /// combo box, slider, tab control, message box, and SharedNet20's grid.
    /// </summary>
    public class ExampleForm : BaseForm
    {
        [STAThread]
        private static void Main()
        {
            Application.Run(new ExampleForm());
        }

        public ExampleForm()
        {
            Text = "DorneBex controls";
            ClientSize = new Size(560, 360);
            // The pages are built in a standard TabControl, which is handed to tabs.Initialize
            // near the end.
            TabControl pages = new TabControl { Location = new Point(10, 10), Size = new Size(540, 340) };
            // Page Name values, not texts, are set. They equal the drop-down's items, whose
            // selected item is passed to tabs.SelectTab.
            TabPage controls = new TabPage { Name = "Controls" };
            TabPage grid = new TabPage { Name = "Grid" };
            pages.TabPages.Add(controls);
            pages.TabPages.Add(grid);

            AxiomCheckBox check = new AxiomCheckBox { Location = new Point(10, 10), Size = new Size(150, 20), Text = "Check me" };
            AxiomComboBox combo = new AxiomComboBox { Location = new Point(10, 40), Size = new Size(150, 22) };
            combo.Items.AddRange(new object[] { "Default", "Gold", "Red", "Green", "Blue" });
            combo.SelectedIndex = 0;
            AxiomSlider slider = new AxiomSlider { Location = new Point(10, 75), Size = new Size(300, 60), Maximum = 10, Steps = 11, ShowValueTitles = true };
            Label value = new Label { Location = new Point(320, 90), AutoSize = true, ForeColor = Color.Black };
            // The delegate captures slider and value, so each change writes the slider's current
            // Value into the label.
            slider.ValueChanged += delegate { value.Text = "Value: " + slider.Value; };
            Button message = new Button { Location = new Point(10, 150), Size = new Size(150, 25), Text = "Show message" };
            message.Click += delegate
            {
                DialogResult result = AxiomMessageBox.ShowMessage(this, "Keep the check box as it is?", "Question", MessageBoxButtons.YesNo, AxiomMessageBoxIcon.Question);
                // Only a No answer flips the check box; Yes leaves it as it is.
                if (result == DialogResult.No)
                    check.Checked = !check.Checked;
            };
            controls.Controls.AddRange(new Control[] { check, combo, slider, value, message });

            // AllowUserToAddRows is false, so no empty new-row line is added and the grid holds
            // only the two site rows.
            ucDataGridView rows = new ucDataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false };
            rows.Columns.Add("site", "Site");
            rows.Rows.Add("facebook.com");
            rows.Rows.Add("youtube.com");
            Label selected = new Label { Dock = DockStyle.Bottom, ForeColor = Color.Black };
            // The label is rewritten on every selection change with the values from
            // GetSelectedIndexes, joined by commas.
            rows.SelectionChanged += delegate { selected.Text = "Selected rows: " + string.Join(", ", rows.GetSelectedIndexes()); };
            grid.Controls.Add(rows);
            grid.Controls.Add(selected);

            // pages must already be on the form when tabs.Initialize receives it below.
            Controls.Add(pages);
            AxiomTabControl tabs = new AxiomTabControl();
            Controls.Add(tabs);
            tabs.Initialize(pages);
            ComboBox page = new ComboBox { Location = new Point(400, 10), DropDownStyle = ComboBoxStyle.DropDownList };
            page.Items.AddRange(new object[] { "Controls", "Grid" });
            page.SelectedIndexChanged += delegate { tabs.SelectTab((string)page.SelectedItem); };
            Controls.Add(page);
            // The drop-down is added last at x 400, over the area the tab controls cover;
            // BringToFront keeps it drawn above them.
            page.BringToFront();
        }
    }
}
