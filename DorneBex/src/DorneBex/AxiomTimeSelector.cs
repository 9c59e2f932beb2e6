using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace DorneBex
{
	/// <summary>
	/// AxiomTimeSelector, weekly time selector used for working hours management
	/// </summary>
	public class AxiomTimeSelector : Control
	{
		// off screen render objects
		private Graphics			gOffRender;
		private Graphics			gOffLines;
		private Graphics			gOffBellow;
		private Bitmap				bOffRender;
		private Bitmap				bOffLines;		// off screen lines
		private Bitmap				bOffBellow;
		// scroll bar
		private AxiomScrollBar		_scrollBar;

		// active Style
		private ColorStyle			m_Style = ColorStyleManager.Inastance.GetStyle( ColorStyles.Default.ToString() );
		// Gradient colors properties
		private Color color1 = Color.FromArgb(44, 44, 44);			// form color 1
		private Color color2 = Color.FromArgb(139, 168, 93);		// form color 2
		private Color titlecolor1 = Color.FromArgb(81, 88, 70);		// title bar color 1
		private Color titlecolor2 = Color.FromArgb(66, 70, 59);		// title bar color 2

		// colors
		private Color greenLightColor = Color.FromArgb(147, 225, 18);
		private Color redLightColor = Color.FromArgb(225, 18, 27);
		private Color undefinedColor = Color.FromArgb(128, 128, 128);

		// color styles
		private string				m_ColorStyle = ColorStyleManager.Inastance.GetStyle( ColorStyles.Default.ToString() ).Name;

		private bool				isLeftMouseDownForInteractivity = false;
		// custom renderer for the object
		private AxiomTimeSelectorItemRenderer	m_Renderer;

		// timeItemNomal
		public Bitmap				timeItemNomal;
		public Bitmap				timeItemOver;
		public Bitmap				timeItemDown;

		public Bitmap				timeItemBlockedNormal;
		public Bitmap				timeItemBlockedOver;
		public Bitmap				timeItemBlockedDown;

		public Bitmap				timeItemUndefinedNormal;
		public Bitmap				timeItemUndefinedOver;
		public Bitmap				timeItemUndefinedDown;

		/// <summary>
		/// contains bool 2d array [day][time] that stores blockage for each item
		/// </summary>
		private AxiomBool[,]					allTimeBlockage = new AxiomBool[AxiomConstant.User_Work_Hours_Days_On_Week, AxiomConstant.User_Work_Hours_Time_Blocks_On_Day];

		/// <summary>
		/// contains 2d array of TimeSelectorItem objects
		/// </summary>
		private AxiomTimeSelectorItem[,]		items = new AxiomTimeSelectorItem[AxiomConstant.User_Work_Hours_Days_On_Week, AxiomConstant.User_Work_Hours_Time_Blocks_On_Day];

		/// <summary>
		/// header e.g. Monday, Tuseday
		/// </summary>
		private AxiomTimeSelectorItem[]			dayLabel = new AxiomTimeSelectorItem[AxiomConstant.User_Work_Hours_Days_On_Week];

		/// <summary>
		/// time label 12am, 12pm
		/// </summary>
		private AxiomTimeSelectorItem[]			timeLabel = new AxiomTimeSelectorItem[AxiomConstant.User_Work_Hours_Time_Blocks_On_Day];

		// true when all items were last set to blocked
		private bool							allItemsBlocked;

		private AxiomTimeSelectorItem itemMouseOver;
		private AxiomTimeSelectorItem itemMouseOverLast;

		// mouse coordinates
		private int mouseX;
		private int mouseY;
		private int mouseYRealTime;
		private int _scrollBarValue = 0;

		// contex menus
		private AxiomContextMenuStrip		_ContextMenuStrip;

		/// <summary>
		/// constructor, initializes everything
		/// </summary>
		public AxiomTimeSelector()
		{
			// init component
			SetStyle (ControlStyles.UserPaint, true);
			SetStyle (ControlStyles.AllPaintingInWmPaint, true);
			SetStyle (ControlStyles.OptimizedDoubleBuffer, true);

			// set default background of control
			this.BackgroundImage = ImageResources.BackGroundPanelHeader.ReplacePictureColor(ColorStyleManager.ToColor(m_Style.FormTitleColor1));

			// set background picture layout
			this.BackgroundImageLayout = ImageLayout.Stretch;

			// ..
			m_Renderer = new AxiomTimeSelectorItemRenderer () ;

			// initialize offscreen images
			this.OnCreateOffScreenImages ();

			// Must follow OnCreateOffScreenImages, because its DrawBorderLines draws into the
			// off-screen Graphics created there.
			this.OnCreateAllTimeBlockageValues () ;

			// mouse move event
			this.MouseMove += new MouseEventHandler (this.AxiomTimeSelector_MouseMove);
			// mouse down event
			this.MouseDown += new MouseEventHandler (this.AxiomTimeSelector_MouseDown);
			// mouse up event
			this.MouseUp += new MouseEventHandler (this.AxiomTimeSelector_MouseUp);
			// mouse click event
			this.MouseClick += new MouseEventHandler (this.AxiomTimeSelector_MouseClick);

			// control size changed event
			this.SizeChanged += new EventHandler( this.OnComponent_SizeChanged ) ;

			// create scroll bar
			_scrollBar = new AxiomScrollBar();
			_scrollBar.Style = m_Style.Name;
			// Provisional. OnComponent_SizeChanged replaces this maximum with one that subtracts
			// the visible rows.
			_scrollBar.Maximum = AxiomConstant.User_Work_Hours_Time_Blocks_On_Day * ImageResources._EmptyItemBackGroundTime.Height;
			_scrollBar.Value = 0;

			Controls.Add( _scrollBar );

			// add scroll bar event of scrolling
			_scrollBar.ValueChanged += new EventHandler(OnComponentScrollBar_ValueChanged);
		}

		/// <summary>
		/// (re)creates offscreen images, e.g. called when control is resized
		/// </summary>
		private void OnCreateOffScreenImages ()
		{
			// bOffRender holds the time column, bOffLines the day header strip, and bOffBellow the
			// full grid. The full-height ones are 48 rows plus the header; for example, 20-pixel
			// rows and a 30-pixel header give 990 pixels. Sizes come from image resources, not
			// from the control, so resizing does not change them.
			if (this.bOffRender != null)
			{
				this.gOffRender.Dispose();
				this.gOffLines.Dispose();
				this.gOffBellow.Dispose();
				this.bOffRender.Dispose();
				this.bOffLines.Dispose();
				this.bOffBellow.Dispose();
			}
			this.bOffRender = new Bitmap ( ImageResources._EmptyItemBackGroundTime.Width, ImageResources._EmptyItemBackGroundTime.Height * AxiomConstant.User_Work_Hours_Time_Blocks_On_Day + ImageResources._EmptyItemBackGroundDay.Height );
			this.bOffLines = new Bitmap ( ImageResources._EmptyItemBackGroundDay.Width * AxiomConstant.User_Work_Hours_Days_On_Week + ImageResources._EmptyItemBackGroundTime.Width, ImageResources._EmptyItemBackGroundDay.Height);
			this.bOffBellow = new Bitmap ( ImageResources._ItemHover.Width * AxiomConstant.User_Work_Hours_Days_On_Week + ImageResources._EmptyItemBackGroundTime.Width, ImageResources._ItemHover.Height * AxiomConstant.User_Work_Hours_Time_Blocks_On_Day + ImageResources._EmptyItemBackGroundDay.Height);

			this.gOffRender = Graphics.FromImage ((Image) this.bOffRender);
			this.gOffLines = Graphics.FromImage ((Image) this.bOffLines);
			this.gOffBellow = Graphics.FromImage ((Image) this.bOffBellow);

			this.DrawBorderLines ();
			this.Invalidate ();
		}

		private void OnComponentScrollBar_ValueChanged(object sender, EventArgs e)
		{
			// Cached in the field read by OnPaint and the hit tests; Refresh repaints at once.
			// mouseYRealTime is not recalculated until the next mouse move.
			_scrollBarValue = _scrollBar.Value;
			this.Refresh();
		}

		// properties

		/// <summary>
		/// Gradient color 1, top color
		/// </summary>
		[Category("Custom")]
		[Description("Gradient color 1, top color.")]
		[Browsable(true)]
		public Color Color1
		{
			get { return this.color1; }
            set
			{
				// Colour setters take effect only while no style object is set or the style is
				// None. Under any other style the value is ignored without notice.
				if (m_Style == null)
				{
					color1 = value;
					this.Refresh();
				}
				else
				{
					if (m_Style != null
						&& m_Style.Name == ColorStyles.None.ToString())
					{
						color1 = value;
						this.Refresh();
					}
				}
			}
		}

		/// <summary>
		/// Gradient color 2, bottom color
		/// </summary>
		[Category("Custom")]
		[Description("Gradient color 2, bottom color.")]
		[Browsable(true)]
		public Color Color2
		{
			get { return this.color2; }
            set
			{
				if (m_Style == null)
				{
					color2 = value;
					this.Refresh();
				}
				else
				{
					if (m_Style != null
						&& m_Style.Name == ColorStyles.None.ToString())
					{
						color2 = value;
						this.Refresh();
					}
				}
			}
		}

		/// <summary>
		/// Title bar Gradient color 1, top color
		/// </summary>
		[Category("Custom")]
		[Description("Title bar Gradient color 1, top color.")]
		[Browsable(true)]
		public Color TitleColor1
		{
			get { return this.titlecolor1; }
            set
			{
				if (m_Style == null)
				{
					titlecolor1 = value;
					this.Refresh();
				}
				else
				{
					if (m_Style != null
						&& m_Style.Name == ColorStyles.None.ToString())
					{
						titlecolor1 = value;
						this.Refresh();
					}
				}
			}
		}

		/// <summary>
		/// Title bar Gradient color 2, bottom color
		/// </summary>
		[Category("Custom")]
		[Description("Title bar Gradient color 2, bottom color.")]
		[Browsable(true)]
		public Color TitleColor2
		{
			get { return this.titlecolor2; }
            set
			{
				if (m_Style == null)
				{
					titlecolor2 = value;
					this.Refresh();
				}
				else
				{
					if (m_Style != null
						&& m_Style.Name == ColorStyles.None.ToString())
					{
						titlecolor2 = value;
						this.Refresh();
					}
				}
			}
		}

		/// <summary>
		/// GreenLight color used for false blockage
		/// </summary>
		[Category("Custom")]
		[Description("Title bar Gradient color 2, bottom color.")]
		[Browsable(true)]
		public Color GreenLightColor
		{
			get { return this.greenLightColor; }
            set
			{
				// The cached item bitmaps built by OnUpdateStyles are not rebuilt by this setter.
				if (m_Style == null)
				{
					greenLightColor = value;
					this.Refresh();
				}
				else
				{
					if (m_Style != null
						&& m_Style.Name == ColorStyles.None.ToString())
					{
						greenLightColor = value;
						this.Refresh();
					}
				}
			}
		}

		/// <summary>
		/// RedLight color used for blockage
		/// </summary>
		[Category("Custom")]
		[Description("Title bar Gradient color 2, bottom color.")]
		[Browsable(true)]
		public Color RedLightColor
		{
			get { return this.redLightColor; }
            set
			{
				if (m_Style == null)
				{
					redLightColor = value;
					this.Refresh();
				}
				else
				{
					if (m_Style != null
						&& m_Style.Name == ColorStyles.None.ToString())
					{
						redLightColor = value;
						this.Refresh();
					}
				}
			}
		}

		
		/// <summary>
		/// Gray color used for undefined blockage
		/// </summary>
		[Category("Custom")]
		[Description("Undefined Gradient color")]
		[Browsable(true)]
		public Color UndefinedColor
		{
			get { return this.undefinedColor; }
            set
			{
				if (m_Style == null)
				{
					undefinedColor = value;
					this.Refresh();
				}
				else
				{
					if (m_Style != null
						&& m_Style.Name == ColorStyles.None.ToString())
					{
						undefinedColor = value;
						this.Refresh();
					}
				}
			}
		}

		/// <summary>
		/// Color Style of Control
		/// </summary>
		[Category("Custom")]
		[Description("Set colors from predefined color styles")]
		[Browsable(true)]
		[DisplayName("Color Style")]
		[Editor(typeof(Utilities.ComboBoxPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string Style
		{
			get 
			{ 
				// Refreshes the designer editor's list on every read.
				Utilities.ComboBoxPropertyEditor.ItemList = ColorStyleManager.Inastance.GetStyleList();
				return m_ColorStyle; 
			}
            set 
			{
				// Stored even for None. With None the colour fields keep their last values and
				// m_Style becomes null, which lets the colour setters apply.
				m_ColorStyle = value;

				// if not none replace styles
				if (m_ColorStyle != ColorStyles.None.ToString())
				{
					m_Style = ColorStyleManager.Inastance.GetStyle( value );

					// Gradient colors properties
					color1 = ColorStyleManager.ToColor(m_Style.FormColor1);
					color2 = ColorStyleManager.ToColor(m_Style.FormColor2);

					titlecolor1 = ColorStyleManager.ToColor(m_Style.FormTitleColor1);
					titlecolor2 = ColorStyleManager.ToColor(m_Style.FormTitleColor2);

					// colors
					greenLightColor = ColorStyleManager.ToColor( m_Style.GreenLightColor );
					redLightColor = ColorStyleManager.ToColor( m_Style.RedLightColor );
					undefinedColor = ColorStyleManager.ToColor( m_Style.UndefinedColor );

					// Form color
					this.ForeColor = ColorStyleManager.ToColor(m_Style.FormTitleTextColor);

					// set background picture color
					this.BackgroundImage = ((Bitmap)ImageResources.BackGroundPanelHeader.Clone ()).ReplacePictureColor(ColorStyleManager.ToColor(m_Style.FormTitleColor1));

					// time selector
					OnUpdateStyles () ;
					DrawBorderLines () ;
					this._scrollBar.Style = m_ColorStyle;
					this._ContextMenuStrip.Style = m_ColorStyle ;

					// set styles to refresh
					this.Refresh();
				}
				else
				{
					// set none
					m_Style = null;
				}
			}
		}

		private void AxiomTimeSelector_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			this.ChkMouseOver ( true );

			if ( e.Button == MouseButtons.Right )
			{
				// ContextMenuStrip.Show(Point) takes screen coordinates, hence Cursor.Position
				// rather than e.Location.
				_ContextMenuStrip.Show ( Cursor.Position );
			}
		}

		private void AxiomTimeSelector_MouseUp(object sender, MouseEventArgs e)
		{
			// Cleared before ChkMouseOver, so the pressed item is toggled in this pass.
			this.isLeftMouseDownForInteractivity = false;

			this.ChkMouseOver ( false );
		}

		private void AxiomTimeSelector_MouseDown(object sender, MouseEventArgs e)
		{
			// The right button never marks an item Down, so opening the menu cannot toggle a cell.
			if ( e.Button == MouseButtons.Right )
				return ;

			this.isLeftMouseDownForInteractivity = true;

			this.ChkMouseOver ( false );
		}

		private void AxiomTimeSelector_MouseMove(object sender, MouseEventArgs e)
		{
			// mouse x, y
			this.mouseX = e.X ;
			this.mouseY = e.Y;
			if ( _scrollBar != null )
			{
				// The scroll bar gets focus on every move over the control while it is not already
				// focused.
				if ( !_scrollBar.Focused )
					_scrollBar.Focus ();
				// Grid cells and time labels scroll with the content, so their hit tests use this
				// scrolled Y. The corner and the day header are painted at fixed positions and use
				// mouseY. Example: the pointer at y = 100 with the bar at 60 gives content
				// position 160.
				this.mouseYRealTime = mouseY + _scrollBarValue;
			}
			else
			{
				this.mouseYRealTime = mouseY;
			}

			this.ChkMouseOver ( false );
		}

		private void OnComponent_SizeChanged(object sender, System.EventArgs e)
		{
			if ( _scrollBar != null )
			_scrollBar.Maximum = ( AxiomConstant.User_Work_Hours_Time_Blocks_On_Day - ( this.Height - ImageResources._EmptyItemBackGroundDay.Height / ImageResources._ItemHover.Height ) ) * ImageResources._ItemHover.Height ;

			// call OnCreateOffScreenImages to recreate offscrean images.
			this.OnCreateOffScreenImages () ;
			// Called since resizing of control has also resized the scroll bar
			_scrollBar.Location = new Point ( this.Width - 23, 3 ) ;
			// The bar is pinned to the right edge. The maximum below is 48 rows minus the whole
			// rows that fit under the header, rounded down by integer division. Example: 20-pixel
			// rows, a 30-pixel header and height 335 give 960 - (305 / 20) * 20 = 960 - 300 = 660.
			_scrollBar.Size = new Size ( 25, this.Height - 6 ) ;
			// Max Scrolls of the scrollbar
			_scrollBar.Maximum = AxiomConstant.User_Work_Hours_Time_Blocks_On_Day * ImageResources._EmptyItemBackGroundTime.Height - ( this.Height - ImageResources._EmptyItemBackGroundDay.Height )
				/ ImageResources._EmptyItemBackGroundTime.Height * ImageResources._EmptyItemBackGroundTime.Height;

			this.Refresh();
		}

		/// <summary>
		/// toggles a whole day or a whole time row when a day or time label item is changed
		/// </summary>
		/// <param name="item">the changed item</param>
		private void OnItemChangeItemBlockage(AxiomTimeSelectorItem item)
		{
			AxiomTimeSelectorItem eachItem = null;

			if (item.Type == AxiomTimeSelectorItemType.DayLabel)
			{
				int iDay = item.TimePosition_Day;
				// The new state for the whole day follows only the day's first slot, not the label
				// or the other slots. If slot 0 is True or Undefined, every slot of the day
				// becomes False; otherwise every slot becomes True. A day whose slot 0 is False
				// but whose later slots are blocked therefore ends up fully blocked.
				bool block = !( allTimeBlockage[ item.TimePosition_Day, 0 ] == AxiomBool.True || allTimeBlockage[ item.TimePosition_Day, 0 ] == AxiomBool.Undefined );

				for (int iTime = 0; iTime < AxiomConstant.User_Work_Hours_Time_Blocks_On_Day; iTime++)
				{
					eachItem = this.items[ iDay, iTime ];
					eachItem.Blocked = block ? AxiomBool.True : AxiomBool.False;
					this.OnSetAllTimeBlockageForItem ( eachItem ) ;
					this.OnItemDraw ( eachItem ) ;
				}
			}

			if (item.Type == AxiomTimeSelectorItemType.TimeLabel)
			{
				int iTime = item.TimePosition_Time;
				// Same rule for a time row, read from day index 0 (Monday, as the day labels are
				// laid out). That single cell decides whether the whole row becomes False or True.
				bool block = !( allTimeBlockage[ 0, item.TimePosition_Time ] == AxiomBool.True || allTimeBlockage[ 0, item.TimePosition_Time ] == AxiomBool.Undefined );

				for (int iDay = 0; iDay < AxiomConstant.User_Work_Hours_Days_On_Week; iDay++)
				{
					eachItem = this.items[ iDay, iTime ];
					eachItem.Blocked = block ? AxiomBool.True : AxiomBool.False;
					this.OnSetAllTimeBlockageForItem ( eachItem ) ;
					this.OnItemDraw ( eachItem ) ;
				}
			}
		}

        /// <summary>
		/// verifies if the mouse is within the control
		/// the item at the mouse coordinates is updated
		/// </summary>
		/// <param name="MouseDown">true if chkmouseover is called from onmousedown</param>
		private void ChkMouseOver(bool MouseDown)
		{
			// get the item at mouse position, can be null
			AxiomTimeSelectorItem NewItemMouseOver = this.GetItemAtMousePosition ( MouseDown );

			// A grid cell flips on release. MouseUp clears isLeftMouseDownForInteractivity before
			// this runs, so the current item is still Down while the flag is false, and the second
			// block below toggles it. While dragging, each item left with Down still set is
			// toggled by the first block. The new item picks up Down from the flag further down,
			// so every cell crossed flips once.
			bool invalidate = false;

			// mouse is over an item object
			if ( NewItemMouseOver != null)
			{
				if (NewItemMouseOver != this.itemMouseOver)
				{
					this.itemMouseOverLast = this.itemMouseOver;
					this.itemMouseOver = NewItemMouseOver;

					if ( this.itemMouseOverLast != null )
					{
						// when the mouse was clicked over the item
						if ( this.itemMouseOverLast.Down && this.itemMouseOverLast.Blocked == AxiomBool.False )
						{
							// set it to blocked
							this.itemMouseOverLast.Blocked = AxiomBool.True;
							// For a grid cell, OnItemChangeItemBlockage does nothing and
							// OnSetAllTimeBlockageForItem stores the new state. For a day or time
							// label it is the other way round, so both calls are needed to cover
							// either kind of item.
							this.OnItemChangeItemBlockage ( this.itemMouseOverLast ) ;
							this.OnSetAllTimeBlockageForItem ( this.itemMouseOverLast ) ;
							invalidate = true;
						} 
						else
						// item has been clicked and was blocked
						if ( this.itemMouseOverLast.Down )
						{
							if ( this.itemMouseOverLast.Blocked == AxiomBool.True || this.itemMouseOverLast.Blocked == AxiomBool.Undefined )
							{
								// set it to unblocked
								this.itemMouseOverLast.Blocked = AxiomBool.False;
								this.OnItemChangeItemBlockage ( this.itemMouseOverLast ) ;
								this.OnSetAllTimeBlockageForItem ( this.itemMouseOverLast ) ;
								invalidate = true;
							}
						}

						// reset the last item when the mouse leaves it
						if (this.itemMouseOverLast.Over)
						{
							this.itemMouseOverLast.Over = false;
							invalidate = true;
						}
						// reset mouse down
						if (this.itemMouseOverLast.Down)
						{
							this.itemMouseOverLast.Down = false;
							invalidate = true;
						}
					}
				}
			}
			// mouse isnt over an item object
			else
			{
				// reset the last item when the mouse leaves it
				if (this.itemMouseOverLast != null)
				{
					this.itemMouseOverLast.Over = false;
					this.itemMouseOverLast.Down = false;

					this.OnItemDraw ( itemMouseOverLast );

					this.itemMouseOverLast = null;
					invalidate = true;
				}

				// reset the last static item when the mouse leaves it
				if (this.itemMouseOver != null)
				{
					this.itemMouseOver.Over = false;
					this.itemMouseOver.Down = false;

					this.OnItemDraw ( itemMouseOver );

					this.itemMouseOver = null;
					invalidate = true;
				}
			}

			// verify item object validity
			if (this.itemMouseOver != null)
			{
				// mouse clicked
				if (this.itemMouseOver.Down && !this.isLeftMouseDownForInteractivity && this.itemMouseOver.Blocked == AxiomBool.False)
				{
					// set it to blocked
					this.itemMouseOver.Blocked = AxiomBool.True;
					// Reached in the MouseUp pass with the flag already cleared. MouseUp fires
					// before MouseClick, and Down is reset to false further down in this same
					// pass, so the later MouseClick pass does not toggle the item a second time.
					this.OnItemChangeItemBlockage ( this.itemMouseOver ) ;
					this.OnSetAllTimeBlockageForItem ( this.itemMouseOver ) ;
					invalidate = true;
				}
				else
				// item has been clicked and was blocked
				if (this.itemMouseOver.Down && !this.isLeftMouseDownForInteractivity)
				{
					if ( this.itemMouseOver.Blocked == AxiomBool.True || this.itemMouseOver.Blocked == AxiomBool.Undefined )
					{
						// set it to unblocked
						this.itemMouseOver.Blocked = AxiomBool.False;
						this.OnItemChangeItemBlockage ( this.itemMouseOver ) ;
						this.OnSetAllTimeBlockageForItem ( this.itemMouseOver ) ;
						invalidate = true;
					}
				}

				// mark the item as hovered
				if (this.itemMouseOver.Over == false)
				{
					this.itemMouseOver.Over = true;
					invalidate = true;
				}
				// item has been clicked, still need to notify this
				if (this.itemMouseOver.Down != this.isLeftMouseDownForInteractivity)
				{
					// Down mirrors the left button. An item entered with the button held becomes
					// Down and is toggled when left or when the button is released.
					this.itemMouseOver.Down = this.isLeftMouseDownForInteractivity;
					invalidate = true;
				}
			}

			// invalidate the control
			if (invalidate)
			{
				if ( this.itemMouseOver != null )
				{
					// redrw hovered item
					OnItemDraw ( this.itemMouseOver ) ;
				}
				if ( this.itemMouseOverLast != null )
				{
					// redraw lasthovered item
					OnItemDraw ( this.itemMouseOverLast ) ;
				}
				
				this.Refresh();
			}
		}

		/// <summary>
		/// The scroll bar that scrolls the chart. A bar set here (one the form places itself)
		/// replaces the selector's own; null keeps the current one.
		/// </summary>
		public AxiomScrollBar AxiomVScroll
		{
			get { return _scrollBar; }
			set
			{
				if (value == null || value == _scrollBar)
					return;
				Controls.Remove(_scrollBar);
				_scrollBar.ValueChanged -= OnComponentScrollBar_ValueChanged;
				value.Maximum = _scrollBar.Maximum;
				_scrollBar = value;
				_scrollBar.ValueChanged += OnComponentScrollBar_ValueChanged;
			}
		}

		public AxiomTimeSelectorItemRenderer Renderer
		{
			get { return this.m_Renderer ; }
			set { this.m_Renderer = value ;	}
		}

		/// <summary>
		/// initializes all time blockage 2d array, the context menu, the item images and the item objects
		/// </summary>
		private void OnCreateAllTimeBlockageValues ()
		{
			for ( int iDay = 0; iDay < AxiomConstant.User_Work_Hours_Days_On_Week; iDay++ ) {
				for ( int iTimeBlock = 0; iTimeBlock < AxiomConstant.User_Work_Hours_Time_Blocks_On_Day; iTimeBlock++ ) {
					this.allTimeBlockage[iDay, iTimeBlock] = AxiomBool.False;
				}
			}

			// create context menu strip
			_ContextMenuStrip = new AxiomContextMenuStrip () ;
			_ContextMenuStrip.Items.Add ( tResources.Strings.Time_Selector_Context_Menu_Check_All ) ;
			_ContextMenuStrip.Items.Add ( tResources.Strings.Time_Selector_Context_Menu_UnCheck_All ) ;
			_ContextMenuStrip.ItemClicked +=new ToolStripItemClickedEventHandler(OnContextMenuStrip_ItemClicked) ;

			// recreates item images for the current style
			OnUpdateStyles () ;

			// create item objects
			OnCreateValues ();

			// draw all items
			DrawBorderLines () ;
			this.Refresh ();
		}

		/// <summary>
		/// method does not returns any thing rather updates all images
		/// </summary>
		private void OnUpdateStyles()
		{
			int iWidth		= ImageResources._ItemHover.Width ;
			int iHeight		= ImageResources._ItemHover.Height ;

			Bitmap	bTemp			= new Bitmap ( iWidth, iHeight ) ;
			Graphics gTemp			= Graphics.FromImage ( bTemp ) ;

			// Normal item background
			gTemp.DrawImage ( ImageResources._ItemHover.ReplacePictureColor(GreenLightColor), 0, 0, iWidth, iHeight );
			gTemp.DrawImage(ImageResources._EmptyItemBackGround, 0, 0, iWidth, iHeight);
			// bTemp is reused. Each Clone snapshots the composite so far, so later drawing does
			// not alter images already stored. Each state draws the recoloured _ItemHover first as
			// its base.
			this.timeItemNomal = bTemp.Clone() as Bitmap;

			gTemp.DrawImage ( ImageResources._ItemHover.ReplacePictureColor(RedLightColor), 0, 0, iWidth, iHeight );
			gTemp.DrawImage(ImageResources._EmptyItemBackGround, 0, 0, iWidth, iHeight);
			this.timeItemBlockedNormal = bTemp.Clone() as Bitmap;

			// on mouse= over item
            gTemp.DrawImage(ImageResources._ItemHover.ReplacePictureColor(GreenLightColor), 0, 0, iWidth, iHeight);
            // The hover overlay uses the base colour strengthened twice.
            gTemp.DrawImage(ImageResources._EmptyItemOver.ReplacePictureColor(Utilities.GetStrongerColor(Utilities.GetStrongerColor(GreenLightColor))), 0, 0, iWidth, iHeight);
			gTemp.DrawImage(ImageResources._EmptyItemBackGround, 0, 0, iWidth, iHeight);
			this.timeItemOver = bTemp.Clone() as Bitmap;

			gTemp.DrawImage ( ImageResources._ItemHover.ReplacePictureColor(RedLightColor), 0, 0, iWidth, iHeight );
            gTemp.DrawImage(ImageResources._EmptyItemOver.ReplacePictureColor(Utilities.GetStrongerColor(Utilities.GetStrongerColor(RedLightColor))), 0, 0, iWidth, iHeight);
			gTemp.DrawImage(ImageResources._EmptyItemBackGround, 0, 0, iWidth, iHeight);
			this.timeItemBlockedOver = bTemp.Clone() as Bitmap;

			// on down over item
			gTemp.DrawImage ( ImageResources._ItemHover.ReplacePictureColor(GreenLightColor), 0, 0, iWidth, iHeight );
			gTemp.DrawImage(ImageResources._EmptyItemDown, 0, 0, iWidth, iHeight);
			this.timeItemDown = bTemp.Clone() as Bitmap;

			gTemp.DrawImage ( ImageResources._ItemHover.ReplacePictureColor(RedLightColor), 0, 0, iWidth, iHeight );
			gTemp.DrawImage(ImageResources._EmptyItemDown, 0, 0, iWidth, iHeight);
			this.timeItemBlockedDown = bTemp.Clone() as Bitmap;

			// undefined time
			gTemp.DrawImage ( ImageResources._ItemHover.ReplacePictureColor(UndefinedColor), 0, 0, iWidth, iHeight );
			gTemp.DrawImage(ImageResources._EmptyItemBackGround, 0, 0, iWidth, iHeight);
			this.timeItemUndefinedNormal = bTemp.Clone() as Bitmap;
			//undefined hover
			gTemp.DrawImage ( ImageResources._ItemHover.ReplacePictureColor(UndefinedColor), 0, 0, iWidth, iHeight );
			gTemp.DrawImage(ImageResources._EmptyItemOver, 0, 0, iWidth, iHeight);
			this.timeItemUndefinedOver = bTemp.Clone() as Bitmap;

			//undefined down
			gTemp.DrawImage ( ImageResources._ItemHover.ReplacePictureColor(UndefinedColor), 0, 0, iWidth, iHeight );
			gTemp.DrawImage(ImageResources._EmptyItemDown, 0, 0, iWidth, iHeight);
			this.timeItemUndefinedDown = bTemp.Clone() as Bitmap;
			gTemp.Dispose();
			bTemp.Dispose();
		}

		/// <summary>
		/// checks or unchecks all items from the context menu
		/// </summary>
		private void OnContextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			switch ( e.ClickedItem.Text )
			{
				// C# case labels must be compile-time constants, so these strings are const. Menu
				// items are matched by text, so the two texts must differ.
				case ( tResources.Strings.Time_Selector_Context_Menu_Check_All ):
				{
					OnAllItemsChangeBlockageTo ( AxiomBool.True ) ;
				break ;
				}
				case ( tResources.Strings.Time_Selector_Context_Menu_UnCheck_All ):
				{
					OnAllItemsChangeBlockageTo ( AxiomBool.False ) ;
					break ;
				}
			}
		}

		/// <summary>
		/// creates the texts of the time labels
		/// </summary>
		private string[] OnLabelSync ()
		{
			// array to store label texts
			string[] times = new string[(AxiomConstant.User_Work_Hours_Time_Blocks_On_Day)];

			string strTimeText, strTimeTemp, strMinuteFrom, strMinuteTo, leftpadding_, rightpadding_;

			// Writes 24 x 2 = 48 entries at hour * 2 + half; for example, 09:30 is index 19. The
			// array is sized by User_Work_Hours_Time_Blocks_On_Day and must hold 48.
			for ( int _24HourCount = 0 ; _24HourCount < 24 ; _24HourCount ++ )
			{
				// create 30 mins, e.g. 12:00, 12:30
				for ( int _30MinCount = 0 ; _30MinCount < 2 ; _30MinCount ++ )
				{
					// The start hour is zero-padded below 10. The end hour (hour + half) is padded
					// on its own test, so for hour 9, second half, the start 09 is padded and the
					// end 10 is not.
					leftpadding_ = _24HourCount < 10 ? "0" : "";
					rightpadding_ = (_24HourCount + _30MinCount) < 10 ? "0" : "";

					// start hour
					strTimeTemp = string.Format( leftpadding_ + "{0}", (_24HourCount) ) ;
					// end hour
					strTimeText = string.Format( rightpadding_ + "{0}", (_24HourCount ) + _30MinCount ) ;
					strTimeText = strTimeText == "24" ? "00" : strTimeText; 

					strMinuteFrom = _30MinCount == 0 ? HiddenStrings.ResourceStrings.GetString(1882) : HiddenStrings.ResourceStrings.GetString(1874);
					strMinuteTo = _30MinCount == 0 ? HiddenStrings.ResourceStrings.GetString(1898) : HiddenStrings.ResourceStrings.GetString(1890);

					// add createtd text to the array
					times[_24HourCount * 2 + _30MinCount] = strTimeTemp + HiddenStrings.ResourceStrings.GetString(1906) + strMinuteFrom + HiddenStrings.ResourceStrings.GetString(1912) + strTimeText + HiddenStrings.ResourceStrings.GetString(1922) + strMinuteTo ;
				}
			}

			// set time texts to label items
			return times ;
		}

		/// <summary>
		/// creates the item, time label and day label objects
		/// </summary>
		private void OnCreateValues()
		{
			AxiomTimeSelectorItem xItem = null;

			for (int iDay = 0; iDay < AxiomConstant.User_Work_Hours_Days_On_Week; iDay++)
			{
				for (int iTime = 0; iTime < AxiomConstant.User_Work_Hours_Time_Blocks_On_Day; iTime++)
				{
					xItem = new AxiomTimeSelectorItem () ;
					xItem.Parent = this ;
					// Cells sit after the time column and below the header, sized by _ItemHover.
					// GetItemAtMousePosition divides by the same sizes, so the two must change
					// together. Example: with a 60-pixel time column, a 30-pixel header and 40x20
					// cells, day 2, slot 3 is at (140, 90).
					xItem.Location = new Point ( ImageResources._EmptyItemBackGroundTime.Width + iDay * ImageResources._ItemHover.Width, ImageResources._EmptyItemBackGroundDay.Height + iTime * ImageResources._ItemHover.Height ) ;
					xItem.Size = new Size ( ImageResources._ItemHover.Width, ImageResources._ItemHover.Height ) ;
					xItem.Visible = true ;
					xItem.Type = AxiomTimeSelectorItemType.Item ;
					xItem.TimePosition_Time = iTime ;
					xItem.TimePosition_Day = iDay ;
					// Cells start Undefined, while allTimeBlockage was filled with False before
					// this runs. Until SetAllTimeBlockage or a toggle writes a cell,
					// GetAllTimeBlockage reports False for it.
					xItem.Blocked = AxiomBool.Undefined ;
					this.items[iDay, iTime] = xItem ;
				}
			}

			string[] times = this.OnLabelSync () ;

			for (int i = 0; i < AxiomConstant.User_Work_Hours_Time_Blocks_On_Day; i++)
			{
				xItem = new AxiomTimeSelectorItem () ;
				xItem.Parent = this ;
				xItem.Location = new Point ( 0, ImageResources._EmptyItemBackGroundDay.Height + i * ImageResources._EmptyItemBackGroundTime.Height ) ;
				xItem.Size = new Size ( ImageResources._EmptyItemBackGroundTime.Width, ImageResources._EmptyItemBackGroundTime.Height ) ;
				xItem.Visible = true;
				xItem.Type = AxiomTimeSelectorItemType.TimeLabel ;
				xItem.TimeText = times[i] ;
				xItem.TimePosition_Time = i ;
				this.timeLabel[i] = xItem ;
			}

			for ( int iDay = 0 ; iDay < AxiomConstant.User_Work_Hours_Days_On_Week ; iDay ++ )
			{
				xItem = new AxiomTimeSelectorItem () ;
				xItem.Parent = this ;
				xItem.Location = new Point ( ImageResources._EmptyItemBackGroundTime.Width + iDay * ImageResources._EmptyItemBackGroundDay.Width, 0 ) ;
				xItem.Size = new Size ( ImageResources._EmptyItemBackGroundDay.Width, ImageResources._EmptyItemBackGroundDay.Height ) ;
				xItem.Visible = true ;
				xItem.Type = AxiomTimeSelectorItemType.DayLabel ;
				xItem.TimePosition_Day = iDay ;
				switch ( iDay )
				{
					// monday
					case 0: xItem.Day = DayOfWeek.Monday ; break ;
					// tuesday
					case 1: xItem.Day = DayOfWeek.Tuesday ; break ;
					case 2: xItem.Day = DayOfWeek.Wednesday ; break ;
					case 3: xItem.Day = DayOfWeek.Thursday ; break ;
					case 4: xItem.Day = DayOfWeek.Friday ; break ;
					case 5: xItem.Day = DayOfWeek.Saturday ; break ;
					// sunday
					case 6: xItem.Day = DayOfWeek.Sunday ; break ;
				}
				this.dayLabel[iDay] = xItem ;
			}
		}

		/// <summary>
		/// returns the item at the mouse position, or null
		/// </summary>
		/// <param name="MouseDown">true when called on a mouse click</param>
		private AxiomTimeSelectorItem GetItemAtMousePosition ( bool MouseDown )
		{
			AxiomTimeSelectorItem item = null;

			// if the mouse is over the top-left corner, return null; a click there toggles all items
			if ( this.OnMousePosCheck() )
			{
				// Only MouseClick passes true, so only a click on the corner toggles everything.
				// Hover and press over it just clear hover state.
				if ( MouseDown )
					this.OnContextMenuSync () ;

				return null ;
			} 
				
			// Hit tests run in this order: corner, time label, day label, then grid. The order
			// matters because integer division truncates toward zero. A pointer up to one cell
			// left of or above the grid still yields day or time 0 below, and the earlier checks
			// claim those positions first.
			item = this.OnMousePosCheck_TimeBlock () ;

			if ( item != null )
			{
				return item ;
			}

			item = this.OnMousePosCheck_DayBlock ();

			if ( item != null )
			{
				return item ;
			}

			int x = this.mouseX - ImageResources._EmptyItemBackGroundTime.Width;
			int y = this.mouseYRealTime - ImageResources._EmptyItemBackGroundDay.Height;
			int w = ImageResources._ItemHover.Width;
			int h = ImageResources._ItemHover.Height;

			int day = x / w;
			int time = y / h;

			if (day < 0 || day > AxiomConstant.User_Work_Hours_Days_On_Week - 1 || time < 0 || time > AxiomConstant.User_Work_Hours_Time_Blocks_On_Day - 1)
			{
				return null;
			}
			
			item = this.items[ day, time] ;

			return item ;
		}

		/// <summary>
		/// The corner click alternates on allItemsBlocked, which only bulk changes update. Toggling
		/// single cells leaves it as it was. After "all blocked" followed by manual unblocking, the
		/// next corner click still sets everything to False.
		/// </summary>
		private void OnContextMenuSync()
		{
			// toggle true false
			AxiomBool _ItemToggler = allItemsBlocked ? AxiomBool.False : AxiomBool.True ;

			// set
			this.OnAllItemsChangeBlockageTo ( _ItemToggler ) ;
		}

		/// <summary>
		/// returns true when the mouse is over the top-left corner
		/// </summary>
		private bool OnMousePosCheck()
		{
			// mouse row-column with imageitem width, height
			if ( this.mouseX > 0 && this.mouseX < ImageResources._EmptyItemBackGroundTime.Width
				&& this.mouseY > 0 && this.mouseY < ImageResources._EmptyItemBackGroundDay.Height )
			{
				// The comparisons are strict, so pixel column 0 and row 0 are not part of the
				// corner.
				return true ;
			}
			return false ;
		}

		/// <summary>
		/// returns the time label item at the mouse position, or null
		/// </summary>
		private AxiomTimeSelectorItem OnMousePosCheck_TimeBlock()
		{
			//item to return
			AxiomTimeSelectorItem item;

			// mouse row-column with imageitem width, height
			int x = this.mouseX;
			int y = this.mouseYRealTime - ImageResources._EmptyItemBackGroundDay.Height;
			int w = ImageResources._EmptyItemBackGroundTime.Width;
			int h = ImageResources._EmptyItemBackGroundTime.Height;
			// day is 0 only inside the time column. Any x at or beyond its width gives 1 or more
			// and is rejected.
			int day = x / w;
			int time = y / h;
			// time slices e.g. 12:00, 12:30
			if ( day != 0 || time < 0 || time > AxiomConstant.User_Work_Hours_Time_Blocks_On_Day - 1 )
				return null;
		
			item = timeLabel[ time ];
			
			return item ;
		}

		/// <summary>
		/// returns the day label item at the mouse position, or null
		/// </summary>
		private AxiomTimeSelectorItem OnMousePosCheck_DayBlock()
		{
			//item to return
			AxiomTimeSelectorItem item;

			// mouse row-column with imageitem width, height
			int x = this.mouseX - ImageResources._EmptyItemBackGroundTime.Width;
			int y = this.mouseY;
			int w = ImageResources._EmptyItemBackGroundDay.Width;
			int h = ImageResources._EmptyItemBackGroundDay.Height;
			int day = x / w;
			// time is 0 only within the header's height. Raw mouseY is used because the header
			// does not scroll.
			int time = y / h;
			// days e.g. monday to sunday
			if ( day < 0 || day > AxiomConstant.User_Work_Hours_Days_On_Week - 1 || time != 0 )
				return null;
				
			item = dayLabel[ day ];
			
			return item ;
		}


		/// <summary>
		/// return all item blockage
		/// </summary>
		public AxiomBool[,] GetAllTimeBlockage ()
		{
			// Returns the live array, not a copy. A caller writing into it changes the stored
			// state without redrawing the cells.
			return this.allTimeBlockage;
		}

		/// <summary>
		/// set all item blockage
		/// </summary>
		public void SetAllTimeBlockage(AxiomBool[,] blockTimes)
		{
			// Keeps the caller's array by reference, so later toggles write into it. It must span
			// at least Days x TimeBlocks, or later indexing throws.
			this.allTimeBlockage = blockTimes;

			OnRefreshAllTimeBlockages () ;
		}

		/// <summary>
		/// set all item blockage from a [day][time] array
		/// </summary>
		/// <param name="blockTimes">blockage per day and time</param>
		public void SetAllTimeBlockage( AxiomBool[][] blockTimes )
		{
			//
			// Copies all blockagetimes to allTimeBlockInternalbool
			//
			for ( int iDay = 0 ; iDay < AxiomConstant.User_Work_Hours_Days_On_Week ; iDay ++ )
			{
				for ( int iTime = 0 ; iTime < AxiomConstant.User_Work_Hours_Time_Blocks_On_Day ; iTime ++ )
				{
					// Copies element by element. blockTimes needs at least
					// User_Work_Hours_Days_On_Week rows, each with
					// User_Work_Hours_Time_Blocks_On_Day entries. Otherwise
					// IndexOutOfRangeException is thrown after the earlier elements were already
					// copied, and no redraw happens.
					this.allTimeBlockage[ iDay, iTime ] = blockTimes[ iDay ][ iTime ] ;
				}
			}

			OnRefreshAllTimeBlockages () ;
		}

		/// <summary>
		/// reset all item blockage
		/// </summary>
		public void ResetAllTimeBlockage()
		{
			// set all to unblocked
			this.OnAllItemsChangeBlockageTo ( AxiomBool.False ) ; ;
		}

		/// <summary>
		/// applies the stored blockage to all items and redraws them
		/// </summary>
		private void OnRefreshAllTimeBlockages ()
		{
			AxiomTimeSelectorItem item;
			int x = this.items.GetUpperBound(0);
			int y = this.items.GetUpperBound(1);

			for (int i = this.items.GetLowerBound(0); i <= x; i++)
			{
				for (int j = this.items.GetLowerBound(1); j <= y; j++)
				{
					item = this.items[i, j];
					if ( item.Type == AxiomTimeSelectorItemType.Item )
					{
						// item blockage
						item.Blocked = this.allTimeBlockage [ item.TimePosition_Day, item.TimePosition_Time ];
						// redraw item
						OnItemDraw ( item ) ;
					}
				}
			}

			this.Refresh ();
		}
		/// <summary>
		/// toggle all items blockages from one state to another state
		/// </summary>
		/// <param name="newState"></param>
		private void OnAllItemsChangeBlockageTo ( AxiomBool newState )
		{
			AxiomTimeSelectorItem item;
			int x = items.GetUpperBound(0);
			int y = items.GetUpperBound(1);

			for (int i = items.GetLowerBound(0); i <= x; i++)
			{
				for (int j = items.GetLowerBound(1); j <= y; j++)
				{
					item = this.items[i, j];
					if ( item.Type == AxiomTimeSelectorItemType.Item )
					{
						// toggles the state
						item.Blocked = newState;
						// assigns toggled state back to array
						allTimeBlockage[ item.TimePosition_Day, item.TimePosition_Time ] = newState;
					}
				}
			}
			// Recorded for the corner toggle. Single-cell and row/column toggles never change it.
			allItemsBlocked = newState == AxiomBool.True ? true : false;
			// Every cell changed, so everything is redrawn at once rather than item by item
			// through OnItemDraw.
			this.DrawBorderLines () ;
            this.Refresh();
		}

		private void OnSetAllTimeBlockageForItem ( AxiomTimeSelectorItem item )
		{
			// Labels also carry Blocked but have no slot in the array.
			if ( item.Type != AxiomTimeSelectorItemType.Item )
				return ;
            
			this.allTimeBlockage[item.TimePosition_Day, item.TimePosition_Time] = item.Blocked;
		}

		
		public AxiomBool GetBlockageForItem ( int day, int time )
		{
			// day and time are not clamped. Values outside the array bounds throw
			// IndexOutOfRangeException.
			return allTimeBlockage[day, time];
		}

		private void DrawBorderLines ()
		{
			if ( Renderer == null )
				return;

			// Assigns the default style when none is set, so m_Style is non-null after any full
			// redraw, including one made after Style was set to None.
			if ( m_Style == null ) 
			{
				m_Style = ColorStyleManager.Inastance.GetStyle( ColorStyles.Default.ToString() ) ;
			}

			AxiomTimeSelectorItem item;
			int x = items.GetUpperBound(0);
			int y = items.GetUpperBound(1);

			for (int i = items.GetLowerBound(0); i <= x; i++)
			{
				for (int j = items.GetLowerBound(1); j <= y; j++)
				{
					item = this.items[i, j];
                    Renderer.Draw(new AxiomTimeSelectorItemRendererEventArgs(gOffBellow, gOffRender, gOffLines, item, color2, ForeColor));
				}
			}

			foreach (AxiomTimeSelectorItem eachTimeLabelItem in this.timeLabel)
			{
                Renderer.Draw(new AxiomTimeSelectorItemRendererEventArgs(gOffBellow, gOffRender, gOffLines, eachTimeLabelItem, color2, ForeColor));
			}

			foreach (AxiomTimeSelectorItem eachDayItem in this.dayLabel)
			{
				Renderer.Draw(new AxiomTimeSelectorItemRendererEventArgs(gOffBellow, gOffRender, gOffLines, eachDayItem, color2, ForeColor));
			}
		}

		// redraws a single item
		private void OnItemDraw(AxiomTimeSelectorItem item)
		{
			if ( Renderer == null )
				return ;
			Renderer.Draw(new AxiomTimeSelectorItemRendererEventArgs(gOffBellow, gOffRender, gOffLines, item, color2, ForeColor));
		}


		/// <summary>
		/// The scrolled layers are drawn first (grid, then time column), offset by the scroll
		/// value. The corner, the fixed day header and the border go on top, covering whatever
		/// scrolled under them. Drawing the fixed parts earlier would let scrolled cells paint over
		/// the header.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			// draw offscreen image
			e.Graphics.DrawImage(this.bOffBellow, 0, -_scrollBarValue);

			// draw item key e.g. monday, tuesday, 8am, 9am etc.
			e.Graphics.DrawImage(this.bOffRender, 0, -_scrollBarValue);
			// draw top-left transparent border
            e.Graphics.DrawImage(ImageResources._EmptyItemBackGroundSpecialEdge.ReplacePictureColor(color2), 0, 0, ImageResources._EmptyItemBackGroundTime.Width, ImageResources._EmptyItemBackGroundDay.Height);
			e.Graphics.DrawImage(ImageResources._EmptyTransparentBackground, 0, 0, ImageResources._EmptyItemBackGroundTime.Width, ImageResources._EmptyItemBackGroundDay.Height);
			// draw border
			e.Graphics.DrawImage(this.bOffLines, 0, 0);

			// Make border rounded at the bottom
			e.Graphics.DrawImage(ImageResources._BorderTimeSelector, 0, 0, Width, Height);
		}
	}
}
