/*
 * Paints a button bar in three kinds of calls: the background, each item, and the two scroll
 * arrows. Each call gets its Graphics and bounds through the event-args classes below. The methods
 * are virtual, so a subclass can replace any one part.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DorneBex
{
	/// <summary>
	/// Draws an AxiomButtonBar: a dark gradient background, each item's image for its state
	/// (disabled, hovered or normal) and the two scroll arrows.
	/// </summary>
	public class AxiomButtonBarRenderer
	{
		public virtual void DrawBackground(AxiomButtonBarRendererEventArgs e)
		{
			using (LinearGradientBrush brush = new LinearGradientBrush(e.Bounds, Color.FromArgb(81, 88, 70), Color.FromArgb(44, 44, 44), LinearGradientMode.Vertical))
				e.Graphics.FillRectangle(brush, e.Bounds);
		}

		public virtual void DrawButton(AxiomButtonBarItemRendererEventArgs e)
		{
			AxiomButtonBarItem item = e.Item;
			// The order is disabled, then hovered, then normal. A missing disabled or hover image
			// falls back to the normal one. For example, a hovered item with no ItemOverImage
			// draws ItemImage.
			Image image = item.Disabled ? item.ItemDisabledImage : item.IsOver ? item.ItemOverImage : item.ItemImage;
			if (image == null)
				image = item.ItemImage;
			// A disabled item gets no hover highlight, even with the pointer over it.
			if (item.IsOver && !item.Disabled)
			{
				using (Brush brush = new SolidBrush(Color.FromArgb(60, Color.White)))
					e.Graphics.FillRectangle(brush, e.Bounds);
			}
			if (image != null)
				e.Graphics.DrawImage(image, e.Bounds);
			// The name is centred at the bottom of the bounds, in grey when the item is disabled.
			if (item.Name != null)
				using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Far })
					e.Graphics.DrawString(item.Name, e.Bar.Font, item.Disabled ? Brushes.Gray : Brushes.White, e.Bounds, format);
		}

		public virtual void DrawUpButton(AxiomButtonBarItemRendererEventArgs e)
		{
			DrawArrow(e, true);
		}

		public virtual void DrawDownButton(AxiomButtonBarItemRendererEventArgs e)
		{
			DrawArrow(e, false);
		}

		private static void DrawArrow(AxiomButtonBarItemRendererEventArgs e, bool up)
		{
			Rectangle r = e.Bounds;
			e.Graphics.FillRectangle(Brushes.Black, r);
			// d sets the direction. For up, d is -4, so the base sits at cy+2 and the tip at cy-4.
			// Down mirrors this, and the base is always 10 pixels wide.
			int cx = r.X + r.Width / 2, cy = r.Y + r.Height / 2, d = up ? -4 : 4;
			Point[] arrow = { new Point(cx - 5, cy - d / 2), new Point(cx + 5, cy - d / 2), new Point(cx, cy + d) };
			// A disabled item's arrow is drawn dim grey instead of white.
			e.Graphics.FillPolygon(e.Item.Disabled ? Brushes.DimGray : Brushes.White, arrow);
		}
	}

	/// <summary>
	/// Carries the Graphics, the area and the bar into a renderer call. The item variant below adds
	/// the item being drawn.
	/// </summary>
	public class AxiomButtonBarRendererEventArgs : EventArgs
	{
		public Graphics Graphics { get; private set; }
		public Rectangle Bounds { get; private set; }
		public AxiomButtonBar Bar { get; private set; }

		public AxiomButtonBarRendererEventArgs(Graphics graphics, Rectangle bounds, AxiomButtonBar bar)
		{
			Graphics = graphics;
			Bounds = bounds;
			Bar = bar;
		}
	}

	public class AxiomButtonBarItemRendererEventArgs : AxiomButtonBarRendererEventArgs
	{
		public AxiomButtonBarItem Item { get; private set; }

		public AxiomButtonBarItemRendererEventArgs(Graphics graphics, Rectangle bounds, AxiomButtonBar bar, AxiomButtonBarItem item)
			: base(graphics, bounds, bar)
		{
			Item = item;
		}
	}
}
