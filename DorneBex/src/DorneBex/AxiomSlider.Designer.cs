using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using StyledControls;

namespace DorneBex
{
    public class AxiomSlider : Control, ISkinnedControl
    {
        private int _value;
        private int _minimum;
        private int _maximum = 10;
        private int _steps = 10;
        private bool _undefined;
        private bool _showValueTitles;
        private Point _buttonLocation = new Point(5, 5);
        private bool _mouseDown;
        private Point[] _buttonLocations;
        private int[] _valueTitles;
        private int _buttonIndex;
        private bool _refreshButtonLocation = true;
        private Bitmap _buttonPicture;
        private Bitmap _opacityButtonPicture;
        private List<int> _undefinedValues = new List<int>();
        private Bitmap _buffer;
        private bool _drawControl = true;
        // Colors
        private ColorStyle _colorStyle;
        private System.Drawing.Color _color1 = System.Drawing.Color.FromArgb(44, 44, 44);
        private System.Drawing.Color _color2 = System.Drawing.Color.FromArgb(139, 168, 93);
        private string _style = ColorStyleManager.Inastance.GetStyle(ColorStyles.Default.ToString()).Name;
        public event EventHandler ValueChanged;
        public AxiomSlider() : base()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
        }
        public int Value
        {
            get => _value;
            set
            {
                _value = value;
                _refreshButtonLocation = true;
                Refresh();
            }
        }
        public int Minimum
        {
            get => _minimum;
            set
            {
                _minimum = value;
                Refresh();
            }
        }
        public int Maximum
        {
            get => _maximum;
            set
            {
                _maximum = value;
                Refresh();
            }
        }
        public int Steps
        {
            get => _steps;
            set
            {
                _steps = value;
                _drawControl = true;
                Refresh();
            }
        }
        public bool Undefined => _undefined;
        [Description("Shows text that represents value at points."), Browsable(true)]
        public bool ShowValueTitles
        {
            get => _showValueTitles;
            set
            {
                _showValueTitles = value;
                Refresh();
            }
        }
        private bool SelectButtonAt(int x)
        {
            if (_valueTitles == null || _buttonLocations == null)
                return false;
            int buttonOffsetX = (_buttonLocations[1].X - _buttonLocations[0].X) / 2;
            for (int i = 0; i < Steps; i++)
            {
                if (x > _buttonLocations[i].X - buttonOffsetX && x < _buttonLocations[i].X + buttonOffsetX)
                {
                    _buttonIndex = i;
                    _buttonLocation = _buttonLocations[_buttonIndex];
                    _value = _valueTitles[_buttonIndex];
                    RaiseValueChanged();
                    return true;
                }
            }
            return false;
        }
        private void RaiseValueChanged()
        {
            if (ValueChanged != null)
                ValueChanged(this, EventArgs.Empty);
        }
        private void UpdateButtonLocation(int value)
        {
            if (_valueTitles == null || _buttonLocations == null)
                return;
            int nearest = int.MaxValue;
            for (int i = 0; i < Steps; i++)
            {
                if (Math.Abs(_valueTitles[i] - value) < nearest)
                {
                    nearest = Math.Abs(_valueTitles[i] - value);
                    _buttonLocation = _buttonLocations[i];
                }
            }
        }
        private void DrawTrack(Graphics g)
        {
            int buttonTop = 10;
            int top = 5;
            if (!string.IsNullOrEmpty(Text))
            {
                buttonTop = buttonTop + (int)g.MeasureString(Text, Font).Height;
                top = buttonTop - 5;
            }
            _buttonLocation.Y = top;
            float stretchX = Width - 10 - ImageResources.GetFirstPicture().Width - ImageResources.GetLastPicture().Width;
            int count = Convert.ToInt32(Math.Round(stretchX / ImageResources.GetStretchPicture().Width, 0));
            float sizeX = stretchX - count * ImageResources.GetStretchPicture().Width;
            for (int i = 0; i < count; i++)
                g.DrawImage(ImageResources.GetStretchPicture(), i * ImageResources.GetStretchPicture().Width + 5 + ImageResources.GetFirstPicture().Width, buttonTop, ImageResources.GetStretchPicture().Width, ImageResources.GetStretchPicture().Height);
            g.DrawImage(ImageResources.GetStretchPicture(), count * ImageResources.GetStretchPicture().Width + 5 + ImageResources.GetFirstPicture().Width, buttonTop, sizeX, ImageResources.GetStretchPicture().Height);
            g.DrawImage(ImageResources.GetFirstPicture(), 5, buttonTop, ImageResources.GetFirstPicture().Width, ImageResources.GetFirstPicture().Height);
            g.DrawImage(ImageResources.GetLastPicture(), Width - 5 - ImageResources.GetLastPicture().Width, buttonTop, ImageResources.GetLastPicture().Width, ImageResources.GetLastPicture().Height);
        }
        public void SetUndefinedValues(List<int> valueList)
        {
            _undefinedValues.Clear();
            if (valueList == null || valueList.Count == 0)
            {
                _undefined = false;
                Refresh();
                return;
            }
            foreach (int item in valueList)
            {
                if (IsNewUndefinedValue(item))
                    _undefinedValues.Add(item);
            }
            _undefined = true;
            Refresh();
        }
        private bool IsNewUndefinedValue(int value)
        {
            foreach (int item in _undefinedValues)
            {
                if (value == item)
                    return false;
            }
            return true;
        }
        private void DrawButton(Graphics g)
        {
            if (_buttonPicture == null)
            {
                _buttonPicture = new Bitmap(ImageResources.GetButtonPicture().Width, ImageResources.GetButtonPicture().Height);
                System.Drawing.Graphics graphics = Graphics.FromImage(_buttonPicture);
                using (Bitmap recolored = Utilities.ReplacePictureColor((ImageResources.GetButtonPicture().Clone() as Bitmap), Color1, Color2))
                    graphics.DrawImage(recolored, 0, 0, ImageResources.GetButtonPicture().Width, ImageResources.GetButtonPicture().Height);
                graphics.DrawImage(ImageResources.GetButtonRingPicture(), 0, 0, ImageResources.GetButtonRingPicture().Width, ImageResources.GetButtonRingPicture().Height);
                graphics.Dispose();
            }
            if (_opacityButtonPicture == null)
                using (Bitmap clone = _buttonPicture.Clone() as Bitmap)
                    _opacityButtonPicture = Utilities.SetBitmapOpacity(clone, 20f);
            if (Undefined)
            {
                foreach (int undefinedValue in _undefinedValues)
                {
                    UpdateButtonLocation(undefinedValue);
                    g.DrawImage(_opacityButtonPicture, _buttonLocation);
                }
                UpdateButtonLocation(_value);
                g.DrawImage(_opacityButtonPicture, _buttonLocation);
                return;
            }
            g.DrawImage(_buttonPicture, _buttonLocation);
        }
        private void DrawTicks(Graphics g)
        {
            int locationY = 6 + ImageResources.GetButtonPicture().Height;
            if (!string.IsNullOrEmpty(Text))
                locationY = locationY + (int)g.MeasureString(Text, Font).Height;
            int buttonOffsetX = 5 + ImageResources.GetButtonPicture().Width / 2;
            int right = Width - 5 - ImageResources.GetButtonPicture().Width / 2;
            float stretchX = (float)(right - buttonOffsetX) / (float)(Steps - 1);
            _buttonLocations = new Point[Steps];
            for (int i = 0; i < Steps; i++)
            {
                using (Pen pen = new Pen(ForeColor))
                    g.DrawLine(pen, new Point(buttonOffsetX + (int)(i * stretchX), locationY), new Point(buttonOffsetX + (int)(i * stretchX), locationY + 5));
                _buttonLocations[i] = new Point(buttonOffsetX + (int)(i * stretchX) - ImageResources.GetButtonPicture().Width / 2, _buttonLocation.Y);
            }
        }
        private void DrawValueTitles(Graphics g)
        {
            int locationY = 12 + ImageResources.GetButtonPicture().Height;
            if (!string.IsNullOrEmpty(Text))
                locationY = locationY + (int)g.MeasureString(Text, Font).Height;
            int buttonOffsetX = 6 + ImageResources.GetButtonPicture().Width / 2;
            int right = Width - 5 - ImageResources.GetButtonPicture().Width / 2;
            float stretchX = (float)(right - buttonOffsetX) / (float)(Steps - 1);
            float stepValue = (float)(Maximum - Minimum) / (float)(Steps - 1);
            _valueTitles = new int[Steps];
            for (int i = 0; i < Steps; i++)
            {
                _valueTitles[i] = Convert.ToInt32(Math.Round(i * stepValue + Minimum, 0));
                string title = string.Format("{0}", Math.Round(i * stepValue + Minimum, 0));
                float valueOffset = g.MeasureString(title, Font).Width / 2f;
                if (ShowValueTitles)
                    using (Brush brush = new SolidBrush(ForeColor))
                        g.DrawString(title, Font, brush, new Point((int)(i * stretchX + buttonOffsetX - valueOffset), locationY));
            }
        }
        private void DrawCaption(Graphics g)
        {
            if (!string.IsNullOrEmpty(Text))
                using (Brush brush = new SolidBrush(ForeColor))
                    g.DrawString(Text, Font, brush, new Point(5, 5));
        }
        private void RenderBackground(float dpiX, float dpiY)
        {
            if (_buffer != null && !_drawControl)
                return;
            if (_buffer != null)
                _buffer.Dispose();
            _buffer = new Bitmap(Width, Height);
            _buffer.SetResolution(dpiX, dpiY);
            Graphics g = Graphics.FromImage(_buffer);
            DrawTrack(g);
            DrawTicks(g);
            g.Dispose();
            _drawControl = false;
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            RenderBackground(e.Graphics.DpiX, e.Graphics.DpiY);
            e.Graphics.DrawImage(_buffer, 0, 0, _buffer.Width, _buffer.Height);
            DrawValueTitles(e.Graphics);
            if (_refreshButtonLocation)
            {
                UpdateButtonLocation(_value);
                _refreshButtonLocation = false;
            }
            DrawCaption(e.Graphics);
            DrawButton(e.Graphics);
        }
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            _drawControl = true;
        }
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            _drawControl = true;
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (SelectButtonAt(e.X))
            {
                _mouseDown = true;
                Refresh();
            }
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            _mouseDown = false;
            SetUndefinedValues(null);
            Refresh();
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (_mouseDown)
            {
                SetUndefinedValues(null);
                SelectButtonAt(e.X);
                Refresh();
            }
        }
        [Category("Custom"), Description("Gradient color 1, top color."), Browsable(true)]
        public System.Drawing.Color Color1
        {
            get => _color1;
            set
            {
                if (_colorStyle == null)
                {
                    _color1 = value;
                    _buttonPicture = null;
                    _opacityButtonPicture = null;
                    Refresh();
                }
                else if (_colorStyle != null && _colorStyle.Name == ColorStyles.None.ToString())
                {
                    _color1 = value;
                    _buttonPicture = null;
                    _opacityButtonPicture = null;
                    Refresh();
                }
            }
        }
        [Category("Custom"), Description("Gradient color 2, bottom color."), Browsable(true)]
        public System.Drawing.Color Color2
        {
            get => _color2;
            set
            {
                if (_colorStyle == null)
                {
                    _color2 = value;
                    _buttonPicture = null;
                    _opacityButtonPicture = null;
                    Refresh();
                }
                else if (_colorStyle != null && _colorStyle.Name == ColorStyles.None.ToString())
                {
                    _color2 = value;
                    _buttonPicture = null;
                    _opacityButtonPicture = null;
                    Refresh();
                }
            }
        }
        [Category("Custom"), DisplayName("Color Style"), Description("Set colors from predefined color styles"), Browsable(true), Editor(typeof(Utilities.ComboBoxPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string Style
        {
            get
            {
                Utilities.ComboBoxPropertyEditor.ItemList = ColorStyleManager.Inastance.GetStyleList();
                return _style;
            }
            set
            {
                _style = value;
                if (_style != ColorStyles.None.ToString())
                {
                    _colorStyle = ColorStyleManager.Inastance.GetStyle(value);
                    _color1 = ColorStyleManager.ToColor(_colorStyle.ButtonColor1);
                    _color2 = ColorStyleManager.ToColor(_colorStyle.ButtonColor2);
                    ForeColor = ColorStyleManager.ToColor(_colorStyle.ButtonTextColor);
                    _buttonPicture = null;
                    _opacityButtonPicture = null;
                    Refresh();
                }
                else
                    _colorStyle = null;
            }
        }
    }
}
