using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace DorneBex
{
	/// <summary>
	/// Vertical bar of items between an up arrow at the top and a down arrow at the bottom.
	/// buttonPadding.Top doubles as the current scroll offset, and destinationY is the offset the
	/// timer animation is moving toward. The two are equal whenever no scroll is in progress.
	/// </summary>
	public class AxiomButtonBar : Control
	{
		// The horizontal padding of a button
		private const int buttonSize = 6;

		// The default height of a button
		private const int defaultButtonHeight = 60;

		// The flag for determining whether a redraw has to be done
		private bool needRedraw = false;

		/// <summary>
		/// Each of the items in the AxiomButtonBar.
		/// </summary>
		private AxiomButtonBarItemCollection items = new AxiomButtonBarItemCollection();

		/// <summary>
		/// Determines the speed at which the AxiomButtonBar will animate the scroll.
		/// </summary>
		public enum Speed { Slow = 0, Normal = 1, Fast = 2 };

		/// <summary>
		/// Determines the speed at which the AxiomButtonBar animates the scroll.
		/// </summary>
		private Speed scrollSpeed = Speed.Normal;

		/// <summary>
		/// The Timer object is used to facilitate the scrolling animations.
		/// </summary>
		protected Timer timer;

		/// <summary>
		/// The value where the Y-value of the scroll should stop. This is used for the smooth scroll animations.
		/// </summary>
		private int destinationY;

		/// <summary>
		/// A flag to determine whether or not the scrolling animation is currently in-progress.
		/// </summary>
		private bool isAnimating = false;

		/// <summary>
		/// The value by which the speed of the animation is multiplied by.
		/// </summary>
		private float speedModifier = 100f;

		/// <summary>
		/// This renderer draws the AxiomButtonBarItems and the AxiomButtonBar background.
		/// </summary>
		private AxiomButtonBarRenderer renderer = new AxiomButtonBarRenderer();

		/// <summary>
		/// Determines the main space between the top of this control and the starting-Y of the buttons.
		/// </summary>
		private int primaryMargin = 19;

		/// <summary>
		/// The Padding of the buttons. This mainly used to give a nice, colorful boundary between buttons.
		/// </summary>
		/// <remarks>
		/// Default value is this:
		/// new System.Windows.Forms.Padding(buttonSize, 0, buttonSize, 2);
		/// </remarks>
		private Padding buttonPadding = new Padding(buttonSize, 0, buttonSize, 2);

		/// <summary>
		/// The height of each buttons.
		/// </summary>
		private int buttonHeight = defaultButtonHeight;

		/// <summary>
		/// The height of the up-button
		/// </summary>
		protected int upButtonHeight = 19;

		/// <summary>
		/// The height of the down-button
		/// </summary>
		protected int downButtonHeight = 19;

		/// <summary>
		/// The AxiomButtonBarItem for the up-button
		/// </summary>
		private AxiomButtonBarItem upButton;

		/// <summary>
		/// The AxiomButtonBarItem for the down-button
		/// </summary>
		private AxiomButtonBarItem downButton;

		/// <summary>
		/// A flag to determine whether this AxiomButtonBar has been selected or not.
		/// </summary>
		private bool isSelected = false;

		/// <summary>
		/// Gets or sets a value whether this AxiomButtonBar is redrawn or not.
		/// </summary>
		public bool NeedRedraw
		{
			get { return needRedraw; }
			set { needRedraw = value; }
		}

		/// <summary>
		/// Gets the items of the AxiomButtonBar.
		/// </summary>
		public AxiomButtonBarItemCollection Items
		{
			get { return items; }
		}

		/// <summary>
		/// Determines the speed at which the AxiomButtonBar will animate the scroll.
		/// </summary>
		public Speed ScrollSpeed
		{
			get { return scrollSpeed; }
			set { scrollSpeed = value; }
		}

		/// <summary>
		/// Handles the UpdateSpeed by capping and raising the speed at which the Timer ticks. This created different speeds for the animations.
		/// </summary>
		private void UpdateSpeeds()
		{
			// The step in UpdateAnimation is multiplied by the interval, so the nominal rate stays
			// at speedModifier * speedy pixels per second. The setting changes how often frames
			// happen and how big each jump is. At speedy 1, Slow moves 5 px every 50 ms and Fast
			// moves 1 px every 10 ms.
			switch (ScrollSpeed) // switch to the ScrollSpeed
			{
				case Speed.Slow: // if Slow is detected
					// Interval is assigned only when it differs, so an unchanged setting is not
					// rewritten on every tick.
					if (timer.Interval != 50) // if the timer is not yet ticking at 50ms
						timer.Interval = 50;  // timer will now tick at 50ms
					break;
				case Speed.Normal: // if Normal is detected
					if (timer.Interval != 30) // if the timer is not yet ticking at 30ms
						timer.Interval = 30;  // timer will now tick at 30ms
					break;
				case Speed.Fast:  // if Fast is detected
					if (timer.Interval != 10) // if the timer is not yet ticking at 10ms
						timer.Interval = 10;  // timer will now tick at 10ms
					break;
			}
		}

		/// <summary>
		/// Creates a new AxiomButtonBar object.
		/// </summary>
		public AxiomButtonBar() : base()
		{
			// Apply rendering modifiers
			SetStyle(ControlStyles.UserPaint |
					 ControlStyles.AllPaintingInWmPaint |
					 ControlStyles.OptimizedDoubleBuffer, true);

			// Create the Timer
			timer = new Timer();
			// The timer runs for the life of the control. When no scroll is pending, a tick only
			// flushes NeedRedraw.
			timer.Interval = 30;
			timer.Start();
			timer.Tick += new EventHandler(OnTimerTick);

			this.upButton = new AxiomButtonBarItem();
			this.downButton = new AxiomButtonBarItem();

			upButton.MouseClick += new MouseEventHandler(OnUpMouseClick);
			downButton.MouseClick += new MouseEventHandler(OnDownMouseClick);
			// Disabling the bar marks every item disabled, and re-enabling it clears the flag on
			// every item, including items the host disabled one by one.
			EnabledChanged += new EventHandler(OnEnabledChange);
		}

		private void OnEnabledChange(object sender, EventArgs e)
		{
			foreach (AxiomButtonBarItem item in Items)
			{
				item.Disabled = !Enabled;
			}

			this.Refresh();
		}

		/// <summary>
		/// Occurs whenever the up-arrow button/item is clicked.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The MouseEventArgs. This isn't needed for the OnUpMouseClick event.</param>
		private void OnUpMouseClick(object sender, MouseEventArgs e)
		{
			// A click is accepted only when no scroll is running. The target moves one row in the
			// positive direction, e.g. 60 + 2 = 62 px with the defaults, which shifts the items
			// down.
			if (destinationY == buttonPadding.Top) // this basically conditions to make sure that the animation is not in progress
			{
				destinationY += buttonHeight + buttonPadding.Bottom; // set the scrolling Y destination
				isAnimating = true; // start the scroll animation process
			}
		}

		/// <summary>
		/// Occurs whenever the down-arrow button/item is clicked.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The MouseEventArgs. This isn't needed for the OnDownMouseClick event.</param>
		private void OnDownMouseClick(object sender, MouseEventArgs e)
		{
			// Same guard as the up arrow. The target moves one row in the negative direction, so
			// the items shift up and later items come into view.
			if (destinationY == buttonPadding.Top) // this basically conditions to make sure that the animation is not in progress
			{
				destinationY -= buttonHeight + buttonPadding.Bottom; // set the scrolling Y destination
				isAnimating = true; // start the scroll animation process
			}
		}

		/// <summary>
		/// Determines the next scroll value for the buttons as well as the time between each scroll call.
		/// </summary>
		protected void UpdateAnimation()
		{
			if (buttonPadding.Top == destinationY) // if the current value and the destination value are the same
			{
				return; // exit
			}
			if (destinationY < buttonPadding.Top) // if the destination value is lower than the current value
			{
				float speedy = 6f; // the base step factor
				// The step eases out as the remaining distance shrinks. With 62 px left and a
				// height of 60, speedy is 6.2, so a 30 ms tick moves (int)18.6 = 18 px. Under 10
				// px left (a sixth of 60), the factor is held at 1 so the move still finishes.
				speedy = speedy * (buttonPadding.Top - destinationY) / buttonHeight; // scale by the remaining distance
				if (speedy < 1f) // if the value is lower than one
					speedy = 1f; // set the value to 1
				buttonPadding.Top -= (int)(speedModifier * timer.Interval / 1000f * speedy); // subtract the value
				// The step can be larger than the distance left, so the offset is pinned to the
				// target and this leg ends.
				if (buttonPadding.Top <= destinationY) // if the current value is lower than or equal to the destination
				{
					buttonPadding.Top = destinationY; // set the current value to destination, to prevent overflow.
					isAnimating = false; // stop the animation
				}
				// A downward scroll has just ended. If the end of the list plus one extra row
				// would still sit above the down arrow, the list is scrolled too far and a new
				// target pulls it back. With the default sizes that target is larger than the
				// offset, so the block below starts moving back in the same tick.
				if (!isAnimating && buttonPadding.Top + (items.Count + 1) * (buttonHeight + buttonPadding.Bottom) <= (this.Height - this.downButtonHeight)) // if not animating and if the current value + the total button size not exceeding the height
				{
					// this strange equation is nothing but a check to see if the buttons are overflowing and needs to revert back to the scroll top
					destinationY = this.Height - this.downButtonHeight - upButtonHeight - (items.Count) * (buttonHeight + buttonPadding.Bottom);
					isAnimating = true;
				}
			}

			// this is the same as the previous statement block
			if (destinationY > buttonPadding.Top)
			{
				float speedy = 6f;
				speedy = speedy * (destinationY - buttonPadding.Top) / buttonHeight;
				if (speedy < 1f)
					speedy = 1f;
				buttonPadding.Top += (int)(speedModifier * timer.Interval / 1000f * speedy);
				if (buttonPadding.Top >= destinationY)
				{
					buttonPadding.Top = destinationY;
					isAnimating = false;
				}
				// An offset above 0 means the list is scrolled past its first item, so it springs
				// back to 0. An up click at the top therefore moves one row and then returns.
				if (!isAnimating && buttonPadding.Top > 0)
				{
					destinationY = 0;
					isAnimating = true;
				}
			}
			// This is reached only while the offset differs from the target. The next tick
			// invalidates.
			NeedRedraw = true; // no matter what, we always need to redraw the progress
		}

		/// <summary>
		/// Occurs whenever the timer ticks.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">EventArgs.Empty. This is never used.</param>
		private void OnTimerTick(Object sender, EventArgs e)
		{
			// This runs first so the step computed below uses the interval for the current
			// ScrollSpeed.
			UpdateSpeeds(); // update the speeds of the timer

			// The flag set by the previous tick's UpdateAnimation is consumed here, and then the
			// animation advances.
			if (NeedRedraw)
			{
				this.Invalidate();
				NeedRedraw = false;
			}

			UpdateAnimation();
		}

		[Browsable(false)]
		public virtual AxiomButtonBarRenderer Renderer
		{
			get { return this.renderer; }
			set { this.renderer = value; }
		}

		public Padding ButtonPadding
		{
			get { return this.buttonPadding; }
			// Top is also the scroll offset. Assigning a new Padding moves the items at once but
			// leaves destinationY unchanged, so the animation then heads back to the old target.
			set { this.buttonPadding = value; }
		}

		public int ButtonHeight
		{
			get { return this.buttonHeight; }
			set { this.buttonHeight = value; }
		}

		public bool IsSelected
		{
			get { return isSelected; }
			set { isSelected = value; }
		}

		[Browsable(false)]
		public new event MouseEventHandler Click;

		protected override void OnMouseEnter(EventArgs e)
		{
			isSelected = true;
			Invalidate();
			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			isSelected = false;

			// Reports a move with zero-size bounds to both arrows and to every item, then
			// repaints.
			upButton.Update(new AxiomButtonBarItemMouseArgs(0, 0, 0, 0, AxiomButtonBarItemMouseArgs.ButtonState.BUTTON_MOVE), EventArgs.Empty, this);
			downButton.Update(new AxiomButtonBarItemMouseArgs(0, 0, 0, 0, AxiomButtonBarItemMouseArgs.ButtonState.BUTTON_MOVE), EventArgs.Empty, this);
			foreach (AxiomButtonBarItem item in items)
			{
				item.Update(new AxiomButtonBarItemMouseArgs(0, 0, 0, 0, AxiomButtonBarItemMouseArgs.ButtonState.BUTTON_MOVE), EventArgs.Empty, this);
			}

			Invalidate();

			base.OnMouseLeave(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			// Move, down and up are ignored while scrolling, so no item is updated while the rows
			// are moving under the pointer.
			if (isAnimating)
				return;

			UpdateItems(e, AxiomButtonBarItemMouseArgs.ButtonState.BUTTON_MOVE);
			base.OnMouseMove(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (isAnimating)
				return;

			UpdateItems(e, AxiomButtonBarItemMouseArgs.ButtonState.BUTTON_DOWN);
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (isAnimating)
				return;

			UpdateItems(e, AxiomButtonBarItemMouseArgs.ButtonState.BUTTON_UP);
			base.OnMouseUp(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				timer.Dispose();
			base.Dispose(disposing);
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			UpdateItems(e, AxiomButtonBarItemMouseArgs.ButtonState.BUTTON_CLICK);
			base.OnMouseClick(e);
		}

		protected void UpdateItems(EventArgs e, AxiomButtonBarItemMouseArgs.ButtonState state)
		{
			bool clicked = false;

			// used to draw the rest of the buttons offscreen
			int defaultTop = primaryMargin + buttonPadding.Top;

			// to determine if the value is overflowing off the screen or not
			Rectangle drawRect;

			// update all of the prviously drawn buttons
			foreach (AxiomButtonBarItem item in items)
			{
				drawRect = new Rectangle(buttonPadding.Left, // the location of the left of the button
										 defaultTop,  // the location of the top of the button
										 this.Width - buttonPadding.Right - buttonPadding.Left, // width of the control - the right and left of the button
										 this.ButtonHeight); // the height of the button
				defaultTop += this.ButtonHeight + buttonPadding.Bottom; // add the ButtonHeight and the buttonPadding.Bottom to the default top
				// Only the row's top edge is tested, so rows scrolled above the top get no events. A
				// row partly hidden under the down arrow is cut off at the arrow.
				if (drawRect.Y <= Height - this.downButtonHeight && drawRect.Y >= 0) // if the Y position is not overflowing off the control
				{
					clicked = item.Update(new AxiomButtonBarItemMouseArgs(drawRect.X, drawRect.Y, drawRect.Width, Math.Min(drawRect.Height, Height - this.downButtonHeight - drawRect.Y), state), e, this); // check if any mouse changes has been applied
					// Only an enabled item's click reaches subscribers. The cast holds because
					// every caller here passes MouseEventArgs.
					if (clicked && state == AxiomButtonBarItemMouseArgs.ButtonState.BUTTON_CLICK && this.Click != null && !item.Disabled) // if the button was clicked, Click event is not null and the button is able to fetch the event
						this.Click(item, (MouseEventArgs)e); // raise the click event
					clicked = false; // set the clicked state to false
				}
			}

			// update the scroll buttons
			upButton.Update(new AxiomButtonBarItemMouseArgs(0, 0, this.Width, this.upButtonHeight, state), e, this);
			downButton.Update(new AxiomButtonBarItemMouseArgs(0, this.Height - this.downButtonHeight, this.Width, this.downButtonHeight, state), e, this);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// The arrows are enabled only when the rows don't fit. For example, Height 300 gives
			// 300 - 38 + 5 = 267, so four 62 px rows (248) disable them and five (310) enable
			// them.
			if ((this.ButtonHeight + this.ButtonPadding.Bottom) * this.Items.Count < this.Height - this.upButtonHeight * 2 + 5)
			{
				this.upButton.Disabled = true;
				this.downButton.Disabled = true;
			}
			else
			{
				this.upButton.Disabled = false;
				this.downButton.Disabled = false;
			}

			// With no renderer nothing is drawn, but the arrow state above is still updated.
			if (Renderer != null)
			{
				// draw the background
				AxiomButtonBarRendererEventArgs bgargs = new AxiomButtonBarRendererEventArgs(e.Graphics,
																							 new Rectangle(0, 0,
																										   Width, Height), this);
				Renderer.DrawBackground(bgargs);

				// Every item is drawn, including rows outside the visible range, relying on the
				// paint clip of the control.
				int defaultTop = primaryMargin + buttonPadding.Top;

				// draw the preset buttons
				foreach (AxiomButtonBarItem item in items)
				{
					Rectangle itemRect = new Rectangle(buttonPadding.Left,
													   defaultTop,
													   this.Width - buttonPadding.Right - buttonPadding.Left,
													   this.ButtonHeight);
					AxiomButtonBarItemRendererEventArgs args = new AxiomButtonBarItemRendererEventArgs(e.Graphics,
																									   itemRect,
																									   this, item);
					Renderer.DrawButton(args);

					defaultTop += this.ButtonHeight + this.ButtonPadding.Bottom;
				}

				// draw the scroll buttons
				Rectangle upButtonRect = new Rectangle(0, 0, this.Width, this.upButtonHeight),
						  downButtonRect = new Rectangle(0, this.Height - this.downButtonHeight, this.Width, this.downButtonHeight);

				AxiomButtonBarItemRendererEventArgs upArgs = new AxiomButtonBarItemRendererEventArgs(e.Graphics,
																									 upButtonRect,
																									 this, this.upButton),
													  downArgs = new AxiomButtonBarItemRendererEventArgs(e.Graphics,
																										 downButtonRect,
																										 this, this.downButton);

				// The arrows are painted last so they cover any rows scrolled beneath them.
				Renderer.DrawUpButton(upArgs);
				Renderer.DrawDownButton(downArgs);
			}
		}
	}
}
