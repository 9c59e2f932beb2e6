/*
 * A self-painted vertical scroll bar. The mouse handlers turn presses, drags and wheel turns into
 * changes of Value, whose setter clamps, repaints and raises ValueChanged. OnPaint hands drawing
 * to the replaceable renderer. The renderer reads the hover and pressed flags the handlers set,
 * along with ArrowHeight and ThumbBounds, so hit-testing and drawing use the same geometry.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DorneBex
{
	/// <summary>
	/// Vertical scroll bar: an up arrow, a track with a thumb and a down arrow. An arrow moves
	/// Value by SmallChange, a press on the track by BigChange towards the press, dragging the
	/// thumb or the wheel anywhere between. Value stays within Minimum..Maximum.
	/// </summary>
	public class AxiomScrollBar : Control
	{
		private int minimum = 0;
		private int maximum = 100;
		private int value = 0;
		/// <summary>
		/// -1 means no thumb drag is under way. Otherwise it holds the pointer's distance below the
		/// thumb's top when the drag began.
		/// </summary>
		private int dragOffset = -1;
		private Color color1 = Color.FromArgb(44, 44, 44);
		private Color color2 = Color.FromArgb(139, 168, 93);
		private string style = ColorStyles.Default.ToString();

		public event EventHandler ValueChanged;

		public AxiomScrollBar()
		{
			// Double-buffered user painting avoids flicker, since the bar repaints on every mouse
			// move.
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			Width = 20;
			SmallChange = 1;
			BigChange = 10;
			Renderer = new AxiomScrollBarRenderer();
		}

		public int SmallChange { get; set; }
		public int BigChange { get; set; }
		public bool ButtonUpMouseOver { get; set; }
		public bool ButtonUpMouseDown { get; set; }
		public bool ButtonDownMouseOver { get; set; }
		public bool ButtonDownMouseDown { get; set; }
		public bool TumbMouseOver { get; set; }
		public bool Disabled { get; set; }

		[Browsable(false)]
		public AxiomScrollBarRenderer Renderer { get; set; }

		public Color Color1 { get { return color1; } set { color1 = value; Invalidate(); } }
		public Color Color2 { get { return color2; } set { color2 = value; Invalidate(); } }

		/// <summary>Takes the form colours of the named style; None keeps the current ones.</summary>
		public string Style
		{
			get { return style; }
			set
			{
				style = value;
				if (value == ColorStyles.None.ToString())
					return;
				ColorStyle colorStyle = ColorStyleManager.Inastance.GetStyle(value);
				Color1 = ColorStyleManager.ToColor(colorStyle.FormColor1);
				Color2 = ColorStyleManager.ToColor(colorStyle.FormColor2);
			}
		}

		public int Minimum
		{
			get { return minimum; }
			// Reassigning Value clamps the current value into the new range, and raises
			// ValueChanged if that moves it.
			set { minimum = value; Value = this.value; }
		}

		public int Maximum
		{
			get { return maximum; }
			set { maximum = value; Value = this.value; }
		}

		public int Value
		{
			get { return value; }
			set
			{
				// When Maximum is below Minimum, the range collapses to Minimum. For example, with
				// 0..100, setting 130 gives 100. With Minimum 50 and Maximum 20, any value gives
				// 50.
				int v = Math.Max(minimum, Math.Min(Math.Max(minimum, maximum), value));
				// No repaint or event when the clamped value is unchanged.
				if (v == this.value)
					return;
				this.value = v;
				Invalidate();
				if (ValueChanged != null)
					ValueChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// The arrows are square, but never taller than a third of the height.
		/// </summary>
		internal int ArrowHeight { get { return Math.Min(Width, Height / 3); } }

		/// <summary>The thumb's bounds for the current value.</summary>
		internal Rectangle ThumbBounds
		{
			get
			{
				int track = Height - 2 * ArrowHeight;
				// Kept at 1 or more, so an empty or inverted range does not divide by zero.
				int range = Math.Max(1, maximum - minimum);
				// The thumb shrinks as the range grows against the height, but never below an
				// arrow's height. Example: Height 300 and Width 20 give arrows of 20 and a track
				// of 260. A range of 100 gives a thumb of 260*300/400 = 195, and at value 50 its
				// top is 20 + 65*50/100 = 52.
				int thumb = Math.Max(ArrowHeight, track * Math.Max(1, Height) / (range + Math.Max(1, Height)));
				int top = ArrowHeight + (track - thumb) * (value - minimum) / range;
				return new Rectangle(0, top, Width, thumb);
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (Disabled || e.Button != MouseButtons.Left)
				return;
			Rectangle thumb = ThumbBounds;
			// Regions are tested in order: up arrow, down arrow, thumb, then the rest of the
			// track.
			if (e.Y < ArrowHeight)
			{
				ButtonUpMouseDown = true;
				// Value clamps, so pressing an arrow at the end of the range leaves Value
				// unchanged.
				Value -= SmallChange;
			}
			else if (e.Y >= Height - ArrowHeight)
			{
				ButtonDownMouseDown = true;
				Value += SmallChange;
			}
			else if (thumb.Contains(e.Location))
				dragOffset = e.Y - thumb.Top;
			else
				Value += e.Y < thumb.Top ? -BigChange : BigChange;
			Invalidate();
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			// The hover flags are recomputed on every move, dragging or not.
			ButtonUpMouseOver = e.Y < ArrowHeight;
			ButtonDownMouseOver = e.Y >= Height - ArrowHeight;
			TumbMouseOver = ThumbBounds.Contains(e.Location);
			if (dragOffset >= 0)
			{
				// free is how far the thumb can travel, and the pointer maps linearly onto the
				// range. Example: free 65, range 0..100, dragOffset 10, pointer at 62 gives
				// (62-10-20)*100/65 = 49. With no free travel, the drag leaves Value alone.
				int free = Height - 2 * ArrowHeight - ThumbBounds.Height;
				if (free > 0)
					Value = minimum + (e.Y - dragOffset - ArrowHeight) * (maximum - minimum) / free;
			}
			Invalidate();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			// Releasing ends any drag and clears both arrow pressed states.
			dragOffset = -1;
			ButtonUpMouseDown = false;
			ButtonDownMouseDown = false;
			Invalidate();
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			if (!Disabled)
				Value -= Math.Sign(e.Delta) * BigChange;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// With no renderer, nothing is painted.
			if (Renderer != null)
				Renderer.Draw(e.Graphics, this);
		}
	}

	/// <summary>Paints an AxiomScrollBar in its colours.</summary>
	public class AxiomScrollBarRenderer
	{
		/// <summary>
		/// Fills the whole control with Color1 and draws the two arrows, then the thumb in Color2,
		/// lighter under the pointer.
		/// </summary>
		public virtual void Draw(Graphics g, AxiomScrollBar bar)
		{
			using (Brush track = new SolidBrush(bar.Color1))
				g.FillRectangle(track, bar.ClientRectangle);
			int arrow = bar.ArrowHeight;
			DrawArrow(g, new Rectangle(0, 0, bar.Width, arrow), true, bar.ButtonUpMouseOver || bar.ButtonUpMouseDown);
			DrawArrow(g, new Rectangle(0, bar.Height - arrow, bar.Width, arrow), false, bar.ButtonDownMouseOver || bar.ButtonDownMouseDown);
			Rectangle thumb = bar.ThumbBounds;
			// Inset 3 pixels at the sides and 1 at the ends, so the track shows around the thumb.
			thumb.Inflate(-3, -1);
			using (Brush brush = new SolidBrush(bar.TumbMouseOver ? Utilities.GetLighterColor(bar.Color2) : bar.Color2))
				g.FillRectangle(brush, thumb);
		}

		private static void DrawArrow(Graphics g, Rectangle r, bool up, bool lit)
		{
			int cx = r.X + r.Width / 2, cy = r.Y + r.Height / 2, d = up ? -3 : 3;
			Point[] arrow = { new Point(cx - 4, cy - d), new Point(cx + 4, cy - d), new Point(cx, cy + d) };
			// An arrow is drawn white while hovered or pressed, silver otherwise.
			g.FillPolygon(lit ? Brushes.White : Brushes.Silver, arrow);
		}
	}
}
