using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Widgets;

namespace DorneBex
{
    public class AxiomTabControl : Control
    {
        private bool _designMode;
        private List<CaptionedContainer> _tabPages;
        private CaptionedContainer _selectedTab;
        public AxiomTabControl() : base()
        {
            _tabPages = new List<CaptionedContainer>();
            _designMode = LicenseManager.UsageMode == LicenseUsageMode.Designtime;
            if (!_designMode)
            {
                SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
                BackColor = System.Drawing.Color.Transparent;
            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Brush brush = new SolidBrush(System.Drawing.Color.Transparent))
                e.Graphics.FillRectangle(brush, ClientRectangle);
        }
        public void Initialize(TabControl baseTabControl)
        {
            if (baseTabControl == null || baseTabControl.TabCount == 0 || _designMode)
                return;
            Location = new System.Drawing.Point(baseTabControl.Location.X, baseTabControl.Location.Y);
            Size = new System.Drawing.Size(baseTabControl.Size.Width, baseTabControl.Size.Height);
            foreach (TabPage tab in baseTabControl.TabPages)
            {
                CaptionedContainer tabPage = new CaptionedContainer();
                tabPage.Location = new System.Drawing.Point(0, 0); ;
                tabPage.Size = new System.Drawing.Size(base.Width, base.Height);
                tabPage.SetCaption(tab.Name);
                tabPage.Visible = false;
                tabPage.Dock = DockStyle.Fill;
                Control[] controls = new Control[tab.Controls.Count];
                tab.Controls.CopyTo(controls, 0);
                foreach (Control control in controls)
                    tabPage.Controls.Add(control);
                _tabPages.Add(tabPage);
                Controls.Add(tabPage);
            }
            if (_tabPages != null && _tabPages.Count > 0)
                SelectTab(0);
            Visible = true;
            baseTabControl.Visible = false;
        }
        internal CaptionedContainer GetSelectedPanel()
        {
            return _selectedTab;
        }
        internal void SetSelectedPanel(CaptionedContainer value)
        {
            if (!object.ReferenceEquals(value, _selectedTab))
            {
                if (_selectedTab != null)
                    _selectedTab.Visible = false;
                _selectedTab = value;
                if (_selectedTab != null)
                    _selectedTab.Visible = true;
            }
        }
        public void SelectTab(int index)
        {
            if ((_tabPages == null || _tabPages.Count == 0) || (index < 0 || index > _tabPages.Count - 1) || _designMode)
                return;
            SetSelectedPanel(_tabPages[index]);
        }
        public void SelectTab(string name)
        {
            if ((_tabPages == null || _tabPages.Count == 0) || string.IsNullOrEmpty(name) || _designMode)
                return;
            foreach (CaptionedContainer tab in _tabPages)
            {
                if (tab.GetCaption() == name)
                {
                    SetSelectedPanel(tab);
                    break;
                }
            }
        }
    }
}
