/*
 * Unit tests for the DorneBex controls that do not touch the installed client files. Each control
 * is built in code, given a size, and fed mouse and paint events by calling its protected handlers
 * through Ui.Call. AxiomTimeSelector is checked for toggling cells and whole days and for
 * scrolling, and AxiomButtonBar for finding the item under the pointer. Other tests cover colour
 * styles, the image button's background copy, scroll bar parts, painting under a style, the inline
 * editor, the message box result, the system button's font, and the slider's ticks and undefined
 * state. Private fields are read with Ui.Field to see what painting or layout worked out.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DorneBex;
using Xunit;

namespace FBLimiter.Tests
{
    public class DorneBexTests
    {
        // The selector's layout: an 85 px time column, a 30 px day header, 55 x 20 px cells.
        private static Point Cell(int day, int time)
        {
            // Aims 5 px inside the cell's top-left corner. Day 2, slot 3 gives (85 + 110 + 5, 30 +
            // 60 + 5) = (200, 95).
            return new Point(85 + day * 55 + 5, 30 + time * 20 + 5);
        }

        private static void Mouse(Control control, string what, Point at)
        {
            // Calls the control's protected OnMouseMove, OnMouseDown and similar handlers with a
            // left-button event at the point.
            Ui.Call(control, "OnMouse" + what, new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0));
        }

        private static void Click(Control control, Point at)
        {
            // Sends the events in the order a real click makes them, with the move first so the
            // control sees where the pointer is before the press.
            Mouse(control, "Move", at);
            Mouse(control, "Down", at);
            Mouse(control, "Up", at);
            Mouse(control, "Click", at);
        }

        private static AxiomTimeSelector Selector()
        {
            AxiomTimeSelector selector = new AxiomTimeSelector();
            selector.Size = new Size(495, 323);
            // Seven days by 48 time slots, all starting at the default AxiomBool value.
            AxiomBool[,] clear = new AxiomBool[7, 48];
            selector.SetAllTimeBlockage(clear);
            // The selector keeps the very array it was given, so tests can also change blockage by
            // writing into that array.
            Assert.Same(clear, selector.GetAllTimeBlockage());
            return selector;
        }

        [Fact]
        public void TimeSelectorTogglesACellByClickAndEachCellADragCrosses()
        {
            AxiomTimeSelector selector = Selector();
            Click(selector, Cell(2, 3));
            Assert.Equal(AxiomBool.True, selector.GetBlockageForItem(2, 3));
            // A second click on the same cell toggles it back.
            Click(selector, Cell(2, 3));
            Assert.Equal(AxiomBool.False, selector.GetBlockageForItem(2, 3));

            Mouse(selector, "Move", Cell(4, 10));
            Mouse(selector, "Down", Cell(4, 10));
            // Dragging down one row while the button is held marks both the start cell and the end
            // cell.
            Mouse(selector, "Move", Cell(4, 11));
            Mouse(selector, "Up", Cell(4, 11));
            Assert.Equal(AxiomBool.True, selector.GetBlockageForItem(4, 10));
            Assert.Equal(AxiomBool.True, selector.GetBlockageForItem(4, 11));
            // Exactly two cells are set, because the cell clicked twice was cleared again.
            Assert.Equal(2, selector.GetAllTimeBlockage().Cast<AxiomBool>().Count(b => b == AxiomBool.True));

            // Under the None style the colours are the selector's own, and it still draws.
            selector.Style = "None";
            Click(selector, Cell(5, 5));
            Assert.Equal(AxiomBool.True, selector.GetBlockageForItem(5, 5));
            // Paints to an off-screen bitmap only to check that drawing under the None style
            // completes without throwing.
            using (Bitmap canvas = new Bitmap(495, 323))
            using (Graphics g = Graphics.FromImage(canvas))
                Ui.Call(selector, "OnPaint", new PaintEventArgs(g, selector.ClientRectangle));
        }

        [Fact]
        public void TimeSelectorTogglesAWholeDayAndScrolls()
        {
            AxiomTimeSelector selector = Selector();
            // y = 10 lies in the 30 px day header, above every cell, and x = 145 is in day 1's
            // column, so the click toggles all 48 slots of that day.
            Click(selector, new Point(85 + 55 + 5, 10));
            Assert.All(Enumerable.Range(0, 48), t => Assert.Equal(AxiomBool.True, selector.GetBlockageForItem(1, t)));
            Assert.Equal(AxiomBool.False, selector.GetBlockageForItem(0, 0));
            Click(selector, new Point(85 + 55 + 5, 10));
            Assert.Equal(AxiomBool.False, selector.GetBlockageForItem(1, 47));

            AxiomScrollBar external = new AxiomScrollBar();
            selector.AxiomVScroll = external;
            Assert.True(external.Maximum > 0);
            // With the external scroll bar at 100, a click on what would be row 3 lands on row 8,
            // because 100 px over 20 px rows shifts it by 5.
            external.Value = 100;
            Click(selector, Cell(0, 3));
            Assert.Equal(AxiomBool.True, selector.GetBlockageForItem(0, 8));
            Assert.Equal(AxiomBool.False, selector.GetBlockageForItem(0, 3));

            // Another selector on the form keeps its own scroll position.
            AxiomTimeSelector other = Selector();
            // This selector has no scroll bar attached, so row 3 is still row 3 while the other
            // selector's bar stands at 100.
            Click(other, Cell(0, 3));
            Assert.Equal(AxiomBool.True, other.GetBlockageForItem(0, 3));
            // Resets the shared scroll bar after the checks.
            external.Value = 0;
        }

        [Fact]
        public void ColorStylesAreLookedUpByNameAndUnknownNamesGiveAUsableDefault()
        {
            // Styles are fetched by name from the singleton. Gold's second form colour converts to
            // the RGB value asserted next.
            ColorStyle gold = ColorStyleManager.Inastance.GetStyle("Gold");
            Assert.Equal("Gold", gold.Name);
            Assert.Equal(Color.FromArgb(255, 0xD4, 0xB9, 0x62), ColorStyleManager.ToColor(gold.FormColor2));
            // No style is named Control, so a separate default style is returned, and its colours
            // are still defined.
            ColorStyle unknown = ColorStyleManager.Inastance.GetStyle("Control");
            Assert.NotSame(gold, unknown);
            Assert.Equal(Color.FromArgb(255, 44, 44, 44), ColorStyleManager.ToColor(unknown.FormColor1));
            Assert.Equal(Color.FromArgb(255, 255, 255, 255), ColorStyleManager.ToColor(unknown.FormTitleTextColor));
        }

        [Fact]
        public void ButtonBarRaisesTheClickOfTheItemUnderThePointerUnlessDisabled()
        {
            AxiomButtonBar bar = new AxiomButtonBar();
            // At 342 px high the two items fit. An item's row starts at 19 + 62 × index, so y = 91
            // falls in the second item's row.
            bar.Size = new Size(78, 342);
            AxiomButtonBarItem first = new AxiomButtonBarItem { Name = "first" };
            AxiomButtonBarItem second = new AxiomButtonBarItem { Name = "second" };
            bar.Items.Add(first);
            bar.Items.Add(second);
            List<object> clicked = new List<object>();
            first.MouseClick += (s, e) => clicked.Add(s);
            second.MouseClick += (s, e) => clicked.Add(s);
            bar.Click += (s, e) => clicked.Add("bar:" + ((AxiomButtonBarItem)s).Name);

            Mouse(bar, "Click", new Point(30, 19 + 62 + 10));
            // The item's own MouseClick handler runs first, then the bar's Click is raised with
            // the item as sender.
            Assert.Equal(new object[] { second, "bar:second" }, clicked);

            clicked.Clear();
            first.Disabled = true;
            Mouse(bar, "Click", new Point(30, 19 + 10));
            // A disabled item raises neither its own click nor the bar's.
            Assert.Empty(clicked);

            // A click on the down arrow does not reach the row that runs on beneath it.
            bar.Size = new Size(78, 300);
            // There are five items at 300 px high. The fifth row starts at 19 + 4 × 62 = 267 and
            // would end at 329, past the bar's bottom edge.
            AxiomButtonBarItem[] more = { new AxiomButtonBarItem(), new AxiomButtonBarItem(), new AxiomButtonBarItem() };
            foreach (AxiomButtonBarItem item in more)
                bar.Items.Add(item);
            bar.Click += (s, e) => clicked.Add(s);
            // y = 290 is over the down arrow inside the fifth row's span, so no item is clicked. y
            // = 270 is above the arrow and reaches the fifth item, more[2].
            Mouse(bar, "Click", new Point(30, 290));
            Assert.Empty(clicked);
            Mouse(bar, "Click", new Point(30, 270));
            // Only item senders are compared, since the earlier bar handler still adds its own
            // "bar:" entries.
            Assert.Equal(new object[] { more[2] }, clicked.Where(c => c is AxiomButtonBarItem));
        }

        [Fact]
        public void ImageButtonShowsTheFormBackgroundBehindIt()
        {
            Bitmap background = new Bitmap(100, 50);
            // Each background pixel encodes its own position, with red = x and green = y.
            for (int x = 0; x < 100; x++)
                for (int y = 0; y < 50; y++)
                    background.SetPixel(x, y, Color.FromArgb(x, y, 0));
            using (Form form = new Form { BackgroundImage = background })
            {
                AxiomButton button = new AxiomButton { DefaultImage = new Bitmap(10, 10), Location = new Point(20, 10), Size = new Size(10, 10) };
                form.Controls.Add(button);
                Ui.Call(button, "PrepareBackground");
                // The button sits at (20, 10), so its copied background starts with the form pixel
                // there, coloured (20, 10, 0).
                Assert.Equal(Color.FromArgb(20, 10, 0), Ui.Field<Bitmap>(button, "container").GetPixel(0, 0));
            }
        }

        [Fact]
        public void ScrollBarPartsDrawTheSameAtAnyPositionX()
        {
            foreach (ButtonType type in new[] { ButtonType.Scroller, ButtonType.Up })
            {
                Bitmap[] drawn = new Bitmap[2];
                for (int i = 0; i < 2; i++)
                {
                    // The same part drawn at x = 0 and at x = 30 must give equal 20 by 20 pixel
                    // blocks, offset by 30.
                    ScrollBarButton part = new ScrollBarButton(0, 20, type, DorneBex.ButtonState.Normal) { PositionX = i * 30 };
                    drawn[i] = new Bitmap(60, 20);
                    using (Graphics g = Graphics.FromImage(drawn[i]))
                        part.Draw(g);
                }
                for (int x = 0; x < 20; x++)
                    for (int y = 0; y < 20; y++)
                        Assert.Equal(drawn[0].GetPixel(x, y), drawn[1].GetPixel(x + 30, y));
            }
        }

        [Fact]
        public void StyledControlsRepaintInANewStyleAndShowAnyEntries()
        {
            AxiomCheckBox box = new AxiomCheckBox { Size = new Size(60, 11) };
            // Paints the check box into a fresh bitmap and samples one pixel inside it.
            Func<Color> boxColour = () =>
            {
                using (Bitmap canvas = new Bitmap(60, 11))
                using (Graphics g = Graphics.FromImage(canvas))
                {
                    Ui.Call(box, "OnPaint", new PaintEventArgs(g, box.ClientRectangle));
                    return canvas.GetPixel(5, 5);
                }
            };
            Color before = boxColour();
            box.Style = "Red";
            // Setting a new style name changes what is painted.
            Assert.NotEqual(before, boxColour());

            AxiomComboBox combo = new AxiomComboBox { Size = new Size(120, 21) };
            // An integer entry checks that painting copes with items that are not strings.
            combo.Items.Add(12345);
            combo.SelectedIndex = 0;
            using (Bitmap canvas = new Bitmap(120, 21))
            using (Graphics g = Graphics.FromImage(canvas))
                Ui.Call(combo, "OnPaint", new PaintEventArgs(g, combo.ClientRectangle));

            // The menu's frame follows it as it grows with its items.
            AxiomContextMenuStrip menu = new AxiomContextMenuStrip();
            AxiomToolStripRenderer renderer = (AxiomToolStripRenderer)menu.Renderer;
            foreach (string item in new[] { "Minimize", "Restore the window to its size" })
            {
                menu.Items.Add(item);
                // Showing the menu lays it out at the size its items need, which grows when the
                // longer second item is added.
                menu.Show(new Point(10, 10));
                using (Bitmap canvas = new Bitmap(menu.Width, menu.Height))
                using (Graphics g = Graphics.FromImage(canvas))
                    Ui.Call(renderer, "OnRenderToolStripBackground", new ToolStripRenderEventArgs(g, menu));
                // After each background render, the renderer's foreground image has the menu's
                // current size.
                Assert.Equal(menu.Size, Ui.Field<Image>(renderer, "m_Foreground").Size);
            }
            menu.Close();
        }

        [Fact]
        public void InlineEditorWithATextShowsItInItsField()
        {
            InlineEdit.InlineEditor editor = new InlineEdit.InlineEditor("Work", "Default");
            // Given a text, the editor holds three child controls and puts the text in its text
            // box.
            Assert.Equal(3, editor.Controls.Count);
            Assert.Equal("Work", Ui.Field<AxiomTextBox>(editor, "textBox").Text);
        }

        [Fact]
        public void MessageBoxReturnsTheButtonPressed()
        {
            AxiomMessageBox shown = null;
            DialogResult result;
            using (Ui.Answer(f =>
            {
                shown = (AxiomMessageBox)f;
                // Presses the visible No button of the YesNo box, so the value ShowMessage returns
                // comes from that button.
                f.Controls.OfType<AxiomButton>().Single(b => b.Visible && b.DialogResult == DialogResult.No).PerformClick();
            }))
                result = AxiomMessageBox.ShowMessage(null, "Lock the site?", "Question", MessageBoxButtons.YesNo, (Icon)null);
            Assert.Equal(DialogResult.No, result);
            Assert.Equal("Lock the site?", shown.Message);
            Assert.Equal("Question", shown.Title);
        }

        [Fact]
        public void SystemButtonSetsItsGlyphFontOnceNotOnEveryPaint()
        {
            // A window close button, which is painted twice below.
            AxiomSystemButton close = new AxiomSystemButton { SystemButtonType = AxiomSystemButton.SystemButtonTypeEnum.Close, Size = new Size(31, 15) };
            int changes = 0;
            close.FontChanged += delegate { changes++; };
            using (Bitmap canvas = new Bitmap(31, 15))
            using (Graphics g = Graphics.FromImage(canvas))
            {
                Ui.Call(close, "OnPaint", new PaintEventArgs(g, close.ClientRectangle));
                Ui.Call(close, "OnPaint", new PaintEventArgs(g, close.ClientRectangle));
            }
            // The glyph font is set on the first paint only, so FontChanged fires once and the
            // text becomes the close glyph X.
            Assert.Equal(1, changes);
            Assert.Equal("X", close.Text);
        }

        [Fact]
        public void SliderShowsItsValueAndMovesToTheClickedTick()
        {
            AxiomSlider slider = new AxiomSlider { Size = new Size(300, 60), Value = 3 };
            Action paint = () =>
            {
                using (Bitmap canvas = new Bitmap(300, 60))
                using (Graphics g = Graphics.FromImage(canvas))
                    Ui.Call(slider, "OnPaint", new PaintEventArgs(g, slider.ClientRectangle));
            };
            // Reads a tick's position from the slider's private array, which painting fills.
            Func<int, Point> tick = i => Ui.Field<Point[]>(slider, "_buttonLocations")[i];
            paint();
            // The knob's position, also set by painting, lands on the tick for value 3.
            Assert.Equal(tick(3), Ui.Field<Point>(slider, "_buttonLocation"));
            // 0 to 10 in 10 steps has no tick for 5; the nearest one is shown.
            slider.Value = 5;
            paint();
            Assert.Equal(tick(4), Ui.Field<Point>(slider, "_buttonLocation"));

            // Pressing and releasing 2 px right of tick 7 sets the value to 8.
            Mouse(slider, "Down", new Point(tick(7).X + 2, 20));
            Mouse(slider, "Up", new Point(tick(7).X + 2, 20));
            Assert.Equal(8, slider.Value);

            // With 11 steps each value from 0 to 10 has its own tick, and a press alone on tick 10
            // sets the value to 10. Painting first recomputes the ticks for the new step count.
            slider.Steps = 11;
            paint();
            Mouse(slider, "Down", new Point(tick(10).X + 2, 20));
            Assert.Equal(10, slider.Value);
        }

        [Fact]
        public void SliderIsUndefinedOnlyWhileUndefinedValuesAreSet()
        {
            AxiomSlider slider = new AxiomSlider();
            Assert.False(slider.Undefined);
            // Any non-empty list makes the slider undefined, duplicates included, and an empty
            // list clears that state.
            slider.SetUndefinedValues(new List<int> { 3, 3, 5 });
            Assert.True(slider.Undefined);
            slider.SetUndefinedValues(new List<int>());
            Assert.False(slider.Undefined);
        }
    }
}
