/*
 * Describes and paints the cells of a weekly time chart. Each item carries its place, its kind and
 * a three-state Blocked value. By kind, the renderer chooses which of three off-screen Graphics
 * layers to draw into. For grid cells it also chooses which of the parent selector's nine images
 * fits the blocked value and the mouse state.
 */
using System;
using System.Drawing;

namespace DorneBex
{
	/// <summary>
	/// One cell of an AxiomTimeSelector: a half-hour item of a day, a time label or a day label.
	/// The selector hit-tests it by Location and Size and the renderer draws it.
	/// </summary>
	public class AxiomTimeSelectorItem
	{
		public AxiomTimeSelector Parent { get; set; }
		public Point Location { get; set; }
		public Size Size { get; set; }
		public bool Visible { get; set; }
		public AxiomTimeSelectorItemType Type { get; set; }
		public int TimePosition_Time { get; set; }
		public int TimePosition_Day { get; set; }
		public AxiomBool Blocked { get; set; }
		public string TimeText { get; set; }
		public DayOfWeek Day { get; set; }
		public bool Over { get; set; }
		public bool Down { get; set; }

		public Rectangle Bounds
		{
			get { return new Rectangle(Location, Size); }
		}
	}

	/// <summary>
	/// Draws a time selector item into the off-screen layers: cells into the grid layer, time
	/// labels into the time column, day labels into the header strip.
	/// </summary>
	public class AxiomTimeSelectorItemRenderer
	{
		public virtual void Draw(AxiomTimeSelectorItemRendererEventArgs e)
		{
			AxiomTimeSelectorItem item = e.Item;
			// Null and hidden items are skipped.
			if (item == null || !item.Visible)
				return;
			switch (item.Type)
			{
				case AxiomTimeSelectorItemType.Item:
					// Grid cells draw a whole image into GraphicsBellow, stretched to the item's
					// bounds.
					e.GraphicsBellow.DrawImage(CellImage(item), item.Bounds);
					break;
				case AxiomTimeSelectorItemType.TimeLabel:
					DrawLabel(e.GraphicsRender, item.Bounds, item.TimeText, item.Over, e);
					break;
				case AxiomTimeSelectorItemType.DayLabel:
					// Day labels show the first three letters of the DayOfWeek name, so Monday
					// becomes Mon.
					DrawLabel(e.GraphicsLines, item.Bounds, item.Day.ToString().Substring(0, 3), item.Over, e);
					break;
			}
		}

		private static Image CellImage(AxiomTimeSelectorItem item)
		{
			AxiomTimeSelector s = item.Parent;
			// A Blocked value other than True or False uses the undefined images. Within each set,
			// Down wins over Over, so a pressed blocked cell under the pointer shows
			// timeItemBlockedDown.
			switch (item.Blocked)
			{
				case AxiomBool.True:
					return item.Down ? s.timeItemBlockedDown : item.Over ? s.timeItemBlockedOver : s.timeItemBlockedNormal;
				case AxiomBool.False:
					return item.Down ? s.timeItemDown : item.Over ? s.timeItemOver : s.timeItemNomal;
				default:
					return item.Down ? s.timeItemUndefinedDown : item.Over ? s.timeItemUndefinedOver : s.timeItemUndefinedNormal;
			}
		}

		private static void DrawLabel(Graphics g, Rectangle r, string text, bool over, AxiomTimeSelectorItemRendererEventArgs e)
		{
			// The label's back is FormColor2, lighter under the pointer.
			using (Brush back = new SolidBrush(over ? Utilities.GetLighterColor(e.FormColor2) : e.FormColor2))
				g.FillRectangle(back, r);
			// Width and height less one keep the outline inside the label's bounds.
			g.DrawRectangle(Pens.Black, r.X, r.Y, r.Width - 1, r.Height - 1);
			using (Brush fore = new SolidBrush(e.ForeColor))
			using (Font font = new Font("Tahoma", 8f))
			using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
				g.DrawString(text, font, fore, r, format);
		}
	}

	public class AxiomTimeSelectorItemRendererEventArgs : EventArgs
	{
		public Graphics GraphicsBellow { get; private set; }
		public Graphics GraphicsRender { get; private set; }
		public Graphics GraphicsLines { get; private set; }
		public AxiomTimeSelectorItem Item { get; private set; }
		public Color FormColor2 { get; private set; }
		public Color ForeColor { get; private set; }

		public AxiomTimeSelectorItemRendererEventArgs(Graphics gOffBellow, Graphics gOffRender, Graphics gOffLines, AxiomTimeSelectorItem item, Color formColor2, Color foreColor)
		{
			GraphicsBellow = gOffBellow;
			GraphicsRender = gOffRender;
			GraphicsLines = gOffLines;
			Item = item;
			FormColor2 = formColor2;
			ForeColor = foreColor;
		}
	}
}
