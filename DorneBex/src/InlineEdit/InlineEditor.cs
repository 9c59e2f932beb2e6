/*
 * A transparent control holding a text box and two 18-pixel buttons, placed at fixed offsets from
 * its width and re-placed on every resize. The text box's text is mirrored into value, which
 * GetValue returns. The action button only raises ActionRequested. The confirm button, when the
 * text is non-empty, switches to editing, which hides it and raises EditCompleted. Position comes
 * from an anchor point minus a vertical offset.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DorneBex;

namespace InlineEdit
{

	internal class InlineEditor : Control
	{
		private AxiomTextBox textBox = new AxiomTextBox();

		private AxiomButton confirmButton = new AxiomButton();

		private AxiomButton actionButton = new AxiomButton();

		public event EventHandler ActionRequested;

		public event EventHandler EditCompleted;

		/// <summary>
		/// The default is only stored here; the constructor does not pass it to the text box, and
		/// only SetMaxLength does.
		/// </summary>
		private int maxLength = 20;

		public int GetMaxLength()
		{
			return maxLength;
		}

		public void SetMaxLength(int value)
		{
			maxLength = value;
			textBox.MaxLength = maxLength;
		}

		public InlineEditor(string style)
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, value: true);
			base.BackColor = Color.Transparent;
			Size = new Size(200, 10);
			textBox = new AxiomTextBox();
			textBox.Style = style.ToString();
			textBox.Text = string.Empty;
			textBox.TextChanged += TextBoxTextChanged;
			textBox.Location = new Point(5, 0);
			// Layout for the 200-pixel width: the text box spans x 5–130, the action button sits
			// at 135 and the confirm button at 157.
			textBox.Size = new Size(Size.Width - 25 - 20 - 30, 17);
			textBox.TabIndex = 0;
			textBox.Visible = true;
			confirmButton = new AxiomButton();
			confirmButton.Style = style.ToString();
			confirmButton.Text = HiddenStrings.ResourceStrings.GetString(564);
			confirmButton.Location = new Point(Size.Width - 25 - 18, 2);
			confirmButton.Size = new Size(18, 18);
			confirmButton.Click += ConfirmButtonClick;
			confirmButton.TabIndex = 1;
			confirmButton.Visible = true;
			actionButton = new AxiomButton();
			actionButton.Style = style.ToString();
			actionButton.Text = HiddenStrings.ResourceStrings.GetString(570);
			actionButton.Location = new Point(Width - 25 - 20 - 20, 2);
			actionButton.Size = new Size(18, 18);
			actionButton.Click += ActionButtonClick;
			actionButton.TabIndex = 2;
			actionButton.Visible = true;
			// Runs UpdateEditingState, which hides the confirm button, so SetConfirmVisible must
			// show it again. No EditCompleted is raised because editing is false.
			SetEditing(false);
			Controls.Add(textBox);
			Controls.Add(confirmButton);
			Controls.Add(actionButton);
			Refresh();
			Focus();
			textBox.Focus();
			base.SizeChanged += OnSizeChangedHandler;
		}
		private string value = string.Empty;

		private Point anchorPoint = default(Point);

		private bool isEditing = false;

		public Point GetAnchorPoint()
		{
			return anchorPoint;
		}

		public void SetAnchorPoint(Point point)
		{
			anchorPoint = point;
		}

		private int verticalOffset = 0;

		public int GetVerticalOffset()
		{
			return verticalOffset;
		}

		/// <summary>
		/// Moves the control offset pixels above the anchor, so set the anchor first: anchor (10,
		/// 100) with offset 20 places it at (10, 80).
		/// </summary>
		public void SetVerticalOffset(int offset)
		{
			verticalOffset = offset;
			Location = new Point(anchorPoint.X, anchorPoint.Y - GetVerticalOffset());
		}

		private void OnSizeChangedHandler(object sender, EventArgs e)
		{
			textBox.Size = new Size(Size.Width - 25 - 20 - 30, 17);
			textBox.Location = new Point(5, 0);
			confirmButton.Location = new Point(Size.Width - 25 - 18, 2);
			actionButton.Location = new Point(Width - 25 - 20 - 20, 2);
		}

		public void SetConfirmVisible(bool visible)
		{
			confirmButton.Visible = visible;
		}

		private void ActionButtonClick(object sender, EventArgs e)
		{
			this.ActionRequested?.Invoke(this, EventArgs.Empty);
		}

		private void ConfirmButtonClick(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(textBox.Text))
			{
				// Empty text only shows a warning and leaves the editing state unchanged.
				AxiomMessageBox.ShowMessage((IWin32Window)null, HiddenStrings.ResourceStrings.GetString(576), HiddenStrings.ResourceStrings.GetString(676), MessageBoxButtons.OK, AxiomMessageBoxIcon.Warning);
				return;
			}
			SetEditing(true);
		}

		/// <summary>
		/// Whatever the state, the confirm button is hidden and the other two are shown;
		/// EditCompleted fires only when editing is true.
		/// </summary>
		private void UpdateEditingState()
		{
			confirmButton.Visible = false;
			actionButton.Visible = true;
			textBox.Visible = true;
			if (this.EditCompleted != null && isEditing)
			{
				this.EditCompleted(this, EventArgs.Empty);
			}
		}

		private void TextBoxTextChanged(object sender, EventArgs e)
		{
			value = textBox.Text;
		}

		public string GetValue()
		{
			return value;
		}

		public void SetValue(string text)
		{
			value = text;
			textBox.Text = value;
		}

		public bool GetIsEditing()
		{
			return isEditing;
		}

		public void SetEditing(bool editing)
		{
			isEditing = editing;
			UpdateEditingState();
		}

		/// <summary>
		/// A null or empty text is stored as value without touching the text box, so GetValue can
		/// return null.
		/// </summary>
		public InlineEditor(string text, string style) : this(style)
		{
			value = text;
			if (!string.IsNullOrEmpty(value) && textBox != null)
			{
				textBox.Text = value;
			}
		}

		/// <summary>
		/// The constructor's style goes straight to the children and does not update this field, so
		/// it reads Default until SetStyleName is called.
		/// </summary>
		private string styleName = Convert.ToString(DorneBex.ColorStyles.Default);

		public string GetStyleName()
		{
			return styleName;
		}

		public void SetStyleName(string name)
		{
			styleName = name;
			textBox.Style = styleName;
			confirmButton.Style = styleName;
			actionButton.Style = styleName;
			Refresh();
		}
	}

}
