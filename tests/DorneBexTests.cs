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
            return new Point(85 + day * 55 + 5, 30 + time * 20 + 5);
        }

        private static void Mouse(Control control, string what, Point at)
        {
            Ui.Call(control, "OnMouse" + what, new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0));
        }

        private static void Click(Control control, Point at)
        {
            Mouse(control, "Move", at);
            Mouse(control, "Down", at);
            Mouse(control, "Up", at);
            Mouse(control, "Click", at);
        }

        private static AxiomTimeSelector Selector()
        {
            AxiomTimeSelector selector = new AxiomTimeSelector();
            selector.Size = new Size(495, 323);
            AxiomBool[,] clear = new AxiomBool[7, 48];
            selector.SetAllTimeBlockage(clear);
            Assert.Same(clear, selector.GetAllTimeBlockage());
            return selector;
        }

        [Fact]
        public void TimeSelectorTogglesACellByClickAndEachCellADragCrosses()
        {
            AxiomTimeSelector selector = Selector();
            Click(selector, Cell(2, 3));
            Assert.Equal(AxiomBool.True, selector.GetBlockageForItem(2, 3));
            Click(selector, Cell(2, 3));
            Assert.Equal(AxiomBool.False, selector.GetBlockageForItem(2, 3));

            Mouse(selector, "Move", Cell(4, 10));
            Mouse(selector, "Down", Cell(4, 10));
            Mouse(selector, "Move", Cell(4, 11));
            Mouse(selector, "Up", Cell(4, 11));
            Assert.Equal(AxiomBool.True, selector.GetBlockageForItem(4, 10));
            Assert.Equal(AxiomBool.True, selector.GetBlockageForItem(4, 11));
            Assert.Equal(2, selector.GetAllTimeBlockage().Cast<AxiomBool>().Count(b => b == AxiomBool.True));
        }

        [Fact]
        public void TimeSelectorTogglesAWholeDayAndScrolls()
        {
            AxiomTimeSelector selector = Selector();
            Click(selector, new Point(85 + 55 + 5, 10));
            Assert.All(Enumerable.Range(0, 48), t => Assert.Equal(AxiomBool.True, selector.GetBlockageForItem(1, t)));
            Assert.Equal(AxiomBool.False, selector.GetBlockageForItem(0, 0));
            Click(selector, new Point(85 + 55 + 5, 10));
            Assert.Equal(AxiomBool.False, selector.GetBlockageForItem(1, 47));

            AxiomScrollBar external = new AxiomScrollBar();
            selector.AxiomVScroll = external;
            Assert.True(external.Maximum > 0);
            external.Value = 100;
            Click(selector, Cell(0, 3));
            Assert.Equal(AxiomBool.True, selector.GetBlockageForItem(0, 8));
            Assert.Equal(AxiomBool.False, selector.GetBlockageForItem(0, 3));
            external.Value = 0;
        }

        [Fact]
        public void ColorStylesAreLookedUpByNameAndUnknownNamesGiveAUsableDefault()
        {
            ColorStyle gold = ColorStyleManager.Inastance.GetStyle("Gold");
            Assert.Equal("Gold", gold.Name);
            Assert.Equal(Color.FromArgb(255, 0xD4, 0xB9, 0x62), ColorStyleManager.ToColor(gold.FormColor2));
            ColorStyle unknown = ColorStyleManager.Inastance.GetStyle("Control");
            Assert.NotSame(gold, unknown);
            Assert.Equal(Color.FromArgb(255, 44, 44, 44), ColorStyleManager.ToColor(unknown.FormColor1));
            Assert.Equal(Color.FromArgb(255, 255, 255, 255), ColorStyleManager.ToColor(unknown.FormTitleTextColor));
        }

        [Fact]
        public void ButtonBarRaisesTheClickOfTheItemUnderThePointerUnlessDisabled()
        {
            AxiomButtonBar bar = new AxiomButtonBar();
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
            Assert.Equal(new object[] { second, "bar:second" }, clicked);

            clicked.Clear();
            first.Disabled = true;
            Mouse(bar, "Click", new Point(30, 19 + 10));
            Assert.Empty(clicked);
        }

        [Fact]
        public void MessageBoxReturnsTheButtonPressed()
        {
            AxiomMessageBox shown = null;
            DialogResult result;
            using (Ui.Answer(f =>
            {
                shown = (AxiomMessageBox)f;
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
            AxiomSystemButton close = new AxiomSystemButton { SystemButtonType = AxiomSystemButton.SystemButtonTypeEnum.Close, Size = new Size(31, 15) };
            int changes = 0;
            close.FontChanged += delegate { changes++; };
            using (Bitmap canvas = new Bitmap(31, 15))
            using (Graphics g = Graphics.FromImage(canvas))
            {
                Ui.Call(close, "OnPaint", new PaintEventArgs(g, close.ClientRectangle));
                Ui.Call(close, "OnPaint", new PaintEventArgs(g, close.ClientRectangle));
            }
            Assert.Equal(1, changes);
            Assert.Equal("X", close.Text);
        }

        [Fact]
        public void SliderIsUndefinedOnlyWhileUndefinedValuesAreSet()
        {
            AxiomSlider slider = new AxiomSlider();
            Assert.False(slider.Undefined);
            slider.SetUndefinedValues(new List<int> { 3, 3, 5 });
            Assert.True(slider.Undefined);
            slider.SetUndefinedValues(new List<int>());
            Assert.False(slider.Undefined);
        }
    }
}
