/*
 * A transparent, double-buffered container that stores a caption and repaints itself at once
 * whenever its size changes. Painting only defers to the base class, and setting the caption does
 * not trigger a repaint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DorneBex;

namespace Widgets
{
    internal class CaptionedContainer : ContainerControl
    {
        private bool isDesignMode;

        private string caption = string.Empty;

        public string GetCaption()
        {
            return caption;
        }

        public void SetCaption(string value)
        {
            caption = value;
        }

        public CaptionedContainer()
        {
            // True only when the designer creates the control.
            isDesignMode = System.ComponentModel.LicenseManager.UsageMode == System.ComponentModel.LicenseUsageMode.Designtime;
            SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, value: true);
            base.BackColor = Color.Transparent;
            base.SizeChanged += OnSizeChangedHandler;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }

        private void OnSizeChangedHandler(object sender, EventArgs e)
        {
            // Refresh invalidates and repaints immediately rather than waiting for the next paint
            // cycle.
            Refresh();
        }
    }
}
