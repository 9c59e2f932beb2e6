using System;
using System.Drawing;
using System.Windows.Forms;

namespace DorneBex
{
	/// <summary>
	/// One row (or arrow) of an AxiomButtonBar. The bar hands it every mouse event with the
	/// bounds it is drawn at; the item keeps its hover state from them and raises
	/// MouseClick, with itself as sender, for a click inside those bounds while enabled.
	/// </summary>
	public class AxiomButtonBarItem
	{
		public string Name { get; set; }
		public Image ItemImage { get; set; }
		public Image ItemOverImage { get; set; }
		public Image ItemDisabledImage { get; set; }
		public bool Disabled { get; set; }
		public bool IsOver { get; private set; }

		public event MouseEventHandler MouseClick;
		public event EventHandler MouseEnter;
		public event EventHandler MouseLeave;

		/// <summary>
		/// Takes one mouse event of the bar; returns true when it was a click on this item.
		/// </summary>
		public bool Update(AxiomButtonBarItemMouseArgs args, EventArgs e, AxiomButtonBar bar)
		{
			MouseEventArgs me = e as MouseEventArgs;
			bool inside = me != null && args.Bounds.Contains(me.X, me.Y);
			if (inside != IsOver)
			{
				IsOver = inside;
				EventHandler handler = inside ? MouseEnter : MouseLeave;
				if (handler != null)
					handler(this, EventArgs.Empty);
				bar.Invalidate();
			}
			if (args.State != AxiomButtonBarItemMouseArgs.ButtonState.BUTTON_CLICK || !inside || Disabled)
				return false;
			if (MouseClick != null)
				MouseClick(this, me);
			return true;
		}
	}

	/// <summary>The bounds an item is drawn at and the kind of mouse event it is handed.</summary>
	public class AxiomButtonBarItemMouseArgs : EventArgs
	{
		public enum ButtonState { BUTTON_MOVE, BUTTON_DOWN, BUTTON_UP, BUTTON_CLICK }

		public Rectangle Bounds { get; private set; }
		public ButtonState State { get; private set; }

		public AxiomButtonBarItemMouseArgs(int x, int y, int width, int height, ButtonState state)
		{
			Bounds = new Rectangle(x, y, width, height);
			State = state;
		}
	}
}
