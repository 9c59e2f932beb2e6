/*
 * Shows a borderless, skinned modal dialog that stands in for the standard message box and returns
 * a DialogResult. Every static ShowMessage overload resolves its colors and forwards, directly or
 * through another overload, to the last one, which builds the form, calls Initialize to choose the
 * visible buttons and applies colors and child styles. It then calls RenderBackground to recolor
 * the skin and cut the window shape, sets the icon, shows the form modally and disposes it.
 * CreateRegionFromBitmap turns the skin's key-colored pixels into holes in the window region.
 * OnPaint draws the title and pushes the stored message into the label, and the button click
 * handlers map the pressed button to a result through the stored buttonType.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace DorneBex
{
	/// <summary>
	/// Has no system border, so its outline comes from the Region built off the skin bitmap, and
	/// title-bar dragging is handled in OnMouseDown.
	/// </summary>
	public class AxiomMessageBox : BaseForm
	{
		private PictureBox iconPictureBox;

		private Label messageLabel;

		/// <summary>
		/// Unmodified skin taken from BackgroundImage in the constructor; RenderBackground always
		/// recolors a clone of it, so repeated renders with new colors do not build on an already
		/// recolored image.
		/// </summary>
		private Image originalBackground;

		/// <summary>
		/// Set only by Initialize and copied into messageLabel on each OnPaint.
		/// </summary>
		private string messageText;

		private string titleText;

		private AxiomButton rightButton;

		private AxiomSystemButton closeButton;

		private AxiomButton middleButton;

		private AxiomButton leftButton;

		/// <summary>
		/// Written by Initialize and read by the click handlers, so the same physical button can
		/// yield different results; for example, the middle button gives OK under OKCancel but No
		/// under YesNoCancel.
		/// </summary>
		protected MessageBoxButtons buttonType;

		/// <summary>
		/// Used with ReleaseCapture in OnMouseDown to hand a title-strip press on to the window.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
		private static extern IntPtr SendMessage(IntPtr hWnd, uint msg, int wParam, int lParam);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern bool ReleaseCapture();

		/// <summary>
		/// Read-only; the value is set through Initialize.
		/// </summary>
		public string Message
		{
			get
			{
				return messageText;
			}
		}

		public string Title
		{
			get
			{
				return titleText;
			}
		}

		public AxiomMessageBox()
		{
			// Starts both texts empty so OnPaint can read titleText.Length before Initialize runs.
			messageText = string.Empty;
			titleText = string.Empty;
			InitializeComponent();
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, value: true);
			// The form takes its size from the shape image rather than from the ClientSize set in
			// InitializeComponent.
			base.Width = ControlImages.ImageResources.MessageBoxShape().Width;
			base.Height = ControlImages.ImageResources.MessageBoxShape().Height;
			// Must come after InitializeComponent, which assigns the skin, and before
			// RenderBackground, which replaces BackgroundImage with a recolored copy.
			originalBackground = BackgroundImage;
			ShowInTaskbar = false;
			// Renders once with the default colors; ShowMessage renders again after it assigns the
			// real colors.
			RenderBackground();
		}

		/// <summary>
		/// Recolors the skin, derives the window region from it, and then paints the overlay and
		/// the recolored title bar on top of it.
		/// </summary>
		private void RenderBackground()
		{
			BackgroundImage = Utilities.ReplacePictureColor(originalBackground.Clone() as Bitmap, Color1, Color2);
			// Built before the overlay is drawn, so only the recolored base decides the shape;
			// pure green (0,255,0) matches the form's TransparencyKey of Lime.
			base.Region = CreateRegionFromBitmap(BackgroundImage as Bitmap, Color.FromArgb(0, 255, 0));
			Graphics graphics = Graphics.FromImage(BackgroundImage);
			graphics.DrawImage(ControlImages.ImageResources.MessageBoxOverlay(), new Point(0, 0));
			Bitmap image = Utilities.ReplacePictureColor(ControlImages.ImageResources.MessageBoxTitleBar().Clone() as Bitmap, TitleColor1, TitleColor2);
			// Stretches the title bar to the form width less 5 pixels on each side, starting 8
			// pixels down.
			graphics.DrawImage(image, new Rectangle(5, 8, base.Width - 10, image.Height));
			graphics.Dispose();
			image.Dispose();
		}

		protected void Initialize(string title, string message, MessageBoxButtons buttonType)
		{
			this.buttonType = buttonType;
			messageText = message;
			titleText = title;
			// All three buttons are hidden first, so only those named by the matching case show; a
			// value that matches no case leaves the dialog without visible buttons.
			leftButton.Visible = false;
			middleButton.Visible = false;
			rightButton.Visible = false;
			switch (buttonType)
			{
			// The buttons fill from the right: one button uses the right slot, two use middle and
			// right, and three use all three slots.
			case MessageBoxButtons.OK:
				rightButton.Text = HiddenStrings.ResourceStrings.GetString(5912);
				rightButton.Visible = true;
				AcceptButton = rightButton;
				rightButton.DialogResult = DialogResult.OK;
				break;
			case MessageBoxButtons.OKCancel:
				middleButton.Text = HiddenStrings.ResourceStrings.GetString(5920);
				rightButton.Text = HiddenStrings.ResourceStrings.GetString(5928);
				middleButton.Visible = true;
				rightButton.Visible = true;
				AcceptButton = middleButton;
				CancelButton = rightButton;
				middleButton.DialogResult = DialogResult.OK;
				rightButton.DialogResult = DialogResult.Cancel;
				break;
			case MessageBoxButtons.YesNo:
				middleButton.Text = HiddenStrings.ResourceStrings.GetString(5944);
				rightButton.Text = HiddenStrings.ResourceStrings.GetString(5954);
				middleButton.Visible = true;
				rightButton.Visible = true;
				AcceptButton = middleButton;
				CancelButton = rightButton;
				middleButton.DialogResult = DialogResult.Yes;
				rightButton.DialogResult = DialogResult.No;
				break;
			case MessageBoxButtons.YesNoCancel:
				leftButton.Text = HiddenStrings.ResourceStrings.GetString(5962);
				middleButton.Text = HiddenStrings.ResourceStrings.GetString(5972);
				rightButton.Text = HiddenStrings.ResourceStrings.GetString(5980);
				leftButton.Visible = true;
				middleButton.Visible = true;
				rightButton.Visible = true;
				// Enter maps to the leftmost visible button and Escape to the right one; the
				// middle button here has no DialogResult of its own, so only middleButton_Click
				// gives it No.
				AcceptButton = leftButton;
				CancelButton = rightButton;
				leftButton.DialogResult = DialogResult.Yes;
				rightButton.DialogResult = DialogResult.Cancel;
				break;
			case MessageBoxButtons.RetryCancel:
				middleButton.Text = HiddenStrings.ResourceStrings.GetString(5996);
				rightButton.Text = HiddenStrings.ResourceStrings.GetString(6010);
				middleButton.Visible = true;
				rightButton.Visible = true;
				AcceptButton = middleButton;
				CancelButton = rightButton;
				middleButton.DialogResult = DialogResult.Retry;
				rightButton.DialogResult = DialogResult.Cancel;
				break;
			case MessageBoxButtons.AbortRetryIgnore:
				leftButton.Text = HiddenStrings.ResourceStrings.GetString(6026);
				middleButton.Text = HiddenStrings.ResourceStrings.GetString(6040);
				rightButton.Text = HiddenStrings.ResourceStrings.GetString(6054);
				leftButton.Visible = true;
				middleButton.Visible = true;
				rightButton.Visible = true;
				AcceptButton = leftButton;
				CancelButton = rightButton;
				leftButton.DialogResult = DialogResult.Abort;
				rightButton.DialogResult = DialogResult.Cancel;
				break;
			}
		}

		/// <summary>
		/// Scans each row left to right and collects horizontal runs of pixels that differ from the
		/// key color as one-pixel-high rectangles, then unions them. For example, a 5-pixel row
		/// [key, A, A, key, A] adds X=1 Width=2 when the key is met at j=3, and the run that starts
		/// at j=4 is closed at row end with X=4 Width=1. A bitmap made entirely of the key color
		/// gives an empty region.
		/// </summary>
		private Region CreateRegionFromBitmap(Bitmap bitmap, Color transparentColor)
		{
			// Rebuilds the key with full alpha, because GetPixel returns opaque values and an
			// alpha difference would otherwise break every comparison.
			Color color = Color.FromArgb(transparentColor.R, transparentColor.G, transparentColor.B);
			Region region = new Region();
			region.MakeEmpty();
			Rectangle rect = new Rectangle(0, 0, 0, 0);
			bool inRun = false;
			for (int i = 0; i < bitmap.Height; i++)
			{
				for (int j = 0; j < bitmap.Width; j++)
				{
					if (!inRun)
					{
						if (bitmap.GetPixel(j, i) != color)
						{
							inRun = true;
							rect.X = j;
							rect.Y = i;
							rect.Height = 1;
						}
					}
					else if (bitmap.GetPixel(j, i) == color)
					{
						inRun = false;
						rect.Width = j - rect.X;
						region.Union(rect);
					}
				}
				// Closes a run that reaches the right edge, so it is not carried on into the next
				// row.
				if (inRun)
				{
					inRun = false;
					rect.Width = bitmap.Width - rect.X;
					region.Union(rect);
				}
			}
			return region;
		}

		/// <summary>
		/// Overloads without a ColorStyles argument take every color from the current style and
		/// pass ColorStyles.None; overloads with one look up each color by the style's name.
		/// </summary>
		public static DialogResult ShowMessage(IWin32Window owner, string message, string title, MessageBoxButtons buttonType)
		{
			return ShowMessage(owner, message, title, buttonType, (Icon)null, ColorStyleManager.ToColor(ColorStyleManager.Inastance.CurrentStyle.FormColor1), ColorStyleManager.ToColor(ColorStyleManager.Inastance.CurrentStyle.FormColor2), ColorStyleManager.ToColor(ColorStyleManager.Inastance.CurrentStyle.FormTitleColor1), ColorStyleManager.ToColor(ColorStyleManager.Inastance.CurrentStyle.FormTitleColor2), ColorStyleManager.ToColor(ColorStyleManager.Inastance.CurrentStyle.FormTitleTextColor), ColorStyleManager.ToColor(ColorStyleManager.Inastance.CurrentStyle.ButtonTextColor), ColorStyles.None, AxiomMessageBoxIcon.None);
		}

		public static DialogResult ShowMessage(IWin32Window owner, string message, string title, MessageBoxButtons buttonType, AxiomMessageBoxIcon msgBoxIcon)
		{
			return ShowMessage(owner, message, title, buttonType, (Icon)null, ColorStyleManager.ToColor(ColorStyleManager.Inastance.CurrentStyle.FormColor1), ColorStyleManager.ToColor(ColorStyleManager.Inastance.CurrentStyle.FormColor2), ColorStyleManager.ToColor(ColorStyleManager.Inastance.CurrentStyle.FormTitleColor1), ColorStyleManager.ToColor(ColorStyleManager.Inastance.CurrentStyle.FormTitleColor2), ColorStyleManager.ToColor(ColorStyleManager.Inastance.CurrentStyle.FormTitleTextColor), ColorStyleManager.ToColor(ColorStyleManager.Inastance.CurrentStyle.ButtonTextColor), ColorStyles.None, msgBoxIcon);
		}

		public static DialogResult ShowMessage(IWin32Window owner, string message, string title, MessageBoxButtons buttonType, ColorStyles colorStyle)
		{
			return ShowMessage(owner, message, title, buttonType, (Icon)null, ColorStyleManager.ToColor(ColorStyleManager.Inastance.GetStyle(colorStyle.ToString()).FormColor1), ColorStyleManager.ToColor(ColorStyleManager.Inastance.GetStyle(colorStyle.ToString()).FormColor2), ColorStyleManager.ToColor(ColorStyleManager.Inastance.GetStyle(colorStyle.ToString()).FormTitleColor1), ColorStyleManager.ToColor(ColorStyleManager.Inastance.GetStyle(colorStyle.ToString()).FormTitleColor2), ColorStyleManager.ToColor(ColorStyleManager.Inastance.GetStyle(colorStyle.ToString()).FormTitleTextColor), ColorStyleManager.ToColor(ColorStyleManager.Inastance.GetStyle(colorStyle.ToString()).ButtonTextColor), colorStyle, AxiomMessageBoxIcon.None);
		}

		public static DialogResult ShowMessage(IWin32Window owner, string message, string title, MessageBoxButtons buttonType, ColorStyles colorStyle, AxiomMessageBoxIcon msgBoxIcon)
		{
			return ShowMessage(owner, message, title, buttonType, (Icon)null, ColorStyleManager.ToColor(ColorStyleManager.Inastance.GetStyle(colorStyle.ToString()).FormColor1), ColorStyleManager.ToColor(ColorStyleManager.Inastance.GetStyle(colorStyle.ToString()).FormColor2), ColorStyleManager.ToColor(ColorStyleManager.Inastance.GetStyle(colorStyle.ToString()).FormTitleColor1), ColorStyleManager.ToColor(ColorStyleManager.Inastance.GetStyle(colorStyle.ToString()).FormTitleColor2), ColorStyleManager.ToColor(ColorStyleManager.Inastance.GetStyle(colorStyle.ToString()).FormTitleTextColor), ColorStyleManager.ToColor(ColorStyleManager.Inastance.GetStyle(colorStyle.ToString()).ButtonTextColor), colorStyle, msgBoxIcon);
		}

		public static DialogResult ShowMessage(IWin32Window owner, string message, string title, MessageBoxButtons buttonType, Color baseColor1, Color baseColor2, Color titleColor1, Color titleColor2, Color titleTextColor, Color buttonTextColor)
		{
			return ShowMessage(owner, message, title, buttonType, (Icon)null, baseColor1, baseColor2, titleColor1, titleColor2, titleTextColor, buttonTextColor, ColorStyles.None, AxiomMessageBoxIcon.None);
		}

		public static DialogResult ShowMessage(IWin32Window owner, string message, string title, MessageBoxButtons buttonType, Color baseColor1, Color baseColor2, Color titleColor1, Color titleColor2, Color titleTextColor, Color buttonTextColor, AxiomMessageBoxIcon msgBoxIcon)
		{
			return ShowMessage(owner, message, title, buttonType, (Icon)null, baseColor1, baseColor2, titleColor1, titleColor2, titleTextColor, buttonTextColor, ColorStyles.None, msgBoxIcon);
		}

		/// <summary>
		/// Forwards with ColorStyleManager.DefaultStyle in place of a style argument.
		/// </summary>
		public static DialogResult ShowMessage(IWin32Window owner, string message, string title, MessageBoxButtons buttonType, Icon icon)
		{
			return ShowMessage(owner, message, title, buttonType, icon, ColorStyleManager.DefaultStyle);
		}

		public static DialogResult ShowMessage(IWin32Window owner, string message, string title, MessageBoxButtons buttonType, Icon icon, ColorStyles colorStyle)
		{
			return ShowMessage(owner, message, title, buttonType, icon, ColorStyleManager.ToColor(ColorStyleManager.Inastance.GetStyle(colorStyle.ToString()).FormColor1), ColorStyleManager.ToColor(ColorStyleManager.Inastance.GetStyle(colorStyle.ToString()).FormColor2), ColorStyleManager.ToColor(ColorStyleManager.Inastance.GetStyle(colorStyle.ToString()).FormTitleColor1), ColorStyleManager.ToColor(ColorStyleManager.Inastance.GetStyle(colorStyle.ToString()).FormTitleColor2), ColorStyleManager.ToColor(ColorStyleManager.Inastance.GetStyle(colorStyle.ToString()).FormTitleTextColor), ColorStyleManager.ToColor(ColorStyleManager.Inastance.GetStyle(colorStyle.ToString()).ButtonTextColor), colorStyle, AxiomMessageBoxIcon.None);
		}

		public static DialogResult ShowMessage(IWin32Window owner, string message, string title, MessageBoxButtons buttonType, Icon icon, ColorStyles colorStyle, AxiomMessageBoxIcon msgBoxIcon)
		{
			return ShowMessage(owner, message, title, buttonType, icon, ColorStyleManager.ToColor(ColorStyleManager.Inastance.GetStyle(colorStyle.ToString()).FormColor1), ColorStyleManager.ToColor(ColorStyleManager.Inastance.GetStyle(colorStyle.ToString()).FormColor2), ColorStyleManager.ToColor(ColorStyleManager.Inastance.GetStyle(colorStyle.ToString()).FormTitleColor1), ColorStyleManager.ToColor(ColorStyleManager.Inastance.GetStyle(colorStyle.ToString()).FormTitleColor2), ColorStyleManager.ToColor(ColorStyleManager.Inastance.GetStyle(colorStyle.ToString()).FormTitleTextColor), ColorStyleManager.ToColor(ColorStyleManager.Inastance.GetStyle(colorStyle.ToString()).ButtonTextColor), colorStyle, msgBoxIcon);
		}

		public static DialogResult ShowMessage(IWin32Window owner, string message, string title, MessageBoxButtons buttonType, Icon icon, Color baseColor1, Color baseColor2, Color titleColor1, Color titleColor2, Color titleTextColor, Color buttonTextColor)
		{
			return ShowMessage(owner, message, title, buttonType, icon, baseColor1, baseColor2, titleColor1, titleColor2, titleTextColor, buttonTextColor, ColorStyles.None, AxiomMessageBoxIcon.None);
		}

		public static DialogResult ShowMessage(IWin32Window owner, string message, string title, MessageBoxButtons buttonType, Icon icon, Color baseColor1, Color baseColor2, Color titleColor1, Color titleColor2, Color titleTextColor, Color buttonTextColor, AxiomMessageBoxIcon msgBoxIcon)
		{
			return ShowMessage(owner, message, title, buttonType, icon, baseColor1, baseColor2, titleColor1, titleColor2, titleTextColor, buttonTextColor, ColorStyles.None, msgBoxIcon);
		}

		public static DialogResult ShowMessage(IWin32Window owner, string message, string title, MessageBoxButtons buttonType, Icon icon, Color baseColor1, Color baseColor2, Color titleColor1, Color titleColor2, Color titleTextColor, Color buttonTextColor, ColorStyles style, AxiomMessageBoxIcon msgBoxIcon)
		{
			// Initialize runs before the colors are assigned, but RenderBackground is called again
			// below, after they are set.
			AxiomMessageBox axiomMessageBox = new AxiomMessageBox();
			axiomMessageBox.Initialize(title, message, buttonType);
			axiomMessageBox.Style = style.ToString();
			axiomMessageBox.Color1 = baseColor1;
			axiomMessageBox.Color2 = baseColor2;
			axiomMessageBox.TitleColor1 = titleColor1;
			axiomMessageBox.TitleColor2 = titleColor2;
			axiomMessageBox.ForeColor = titleTextColor;
			// For a zero-valued style, child controls of type
			// StyledControls.IMessageBoxStyled take ColorStyleManager.DefaultStyle instead of
			// the style name.
			if (style != 0)
			{
				foreach (Control control in axiomMessageBox.Controls)
				{
					if (control is StyledControls.IMessageBoxStyled styledControl)
					{
						styledControl.Style = style.ToString();
					}
				}
			}
			else
			{
				foreach (Control control in axiomMessageBox.Controls)
				{
					if (control is StyledControls.IMessageBoxStyled styledControl)
					{
						styledControl.Style = ColorStyleManager.DefaultStyle.ToString();
					}
				}
			}
			// This second render applies the colors set above; without it the skin keeps the
			// defaults from the constructor.
			axiomMessageBox.RenderBackground();
			switch (msgBoxIcon)
			{
			// With no icon, the label moves left to the icon's X and widens to the form width less
			// 10, taking the icon's space.
			case AxiomMessageBoxIcon.None:
				axiomMessageBox.iconPictureBox.BackgroundImage = null;
				axiomMessageBox.messageLabel.Location = new Point(axiomMessageBox.iconPictureBox.Location.X, axiomMessageBox.messageLabel.Location.Y);
				axiomMessageBox.messageLabel.Width = axiomMessageBox.Width - 10;
				break;
			case AxiomMessageBoxIcon.Info:
				axiomMessageBox.iconPictureBox.BackgroundImage = ControlImages.ImageResources.InfoIcon();
				break;
			case AxiomMessageBoxIcon.Warning:
				axiomMessageBox.iconPictureBox.BackgroundImage = ControlImages.ImageResources.WarningIcon();
				break;
			case AxiomMessageBoxIcon.Question:
				axiomMessageBox.iconPictureBox.BackgroundImage = ControlImages.ImageResources.QuestionIcon();
				break;
			case AxiomMessageBoxIcon.Error:
				axiomMessageBox.iconPictureBox.BackgroundImage = ControlImages.ImageResources.ErrorIcon();
				break;
			}
			// Replaces the form icon only when one is given; otherwise the icon from BaseForm or
			// the designer stays.
			if (icon != null)
			{
				axiomMessageBox.Icon = icon;
			}
			// An ownerless dialog appears in the taskbar so the user can find it; an owned one
			// does not.
			axiomMessageBox.ShowInTaskbar = owner == null;
			DialogResult result = axiomMessageBox.ShowDialog(owner);
			// A form shown with ShowDialog is not disposed when it closes, so it is disposed here
			// once the result has been read.
			axiomMessageBox.Dispose();
			return result;
		}

		/// <summary>
		/// Acts only on a left press in the top 35 pixels and left of the last 35 pixels, which
		/// keeps presses on the close button out.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left && e.X < base.Width - 35 && e.Y < 35)
			{
				// Capture is released first so that the message sent next is handled as a press on
				// the window itself.
				ReleaseCapture();
				SendMessage(base.Handle, 161u, 2, 0);
			}
		}

		/// <summary>
		/// Places the three action buttons 81 pixels apart at y=84 and the close button at the top
		/// right. The label's starting text and every control's name and style come from resource
		/// strings, and those styles are later overwritten by ShowMessage.
		/// </summary>
		private void InitializeComponent()
		{
			leftButton = new AxiomButton();
			middleButton = new AxiomButton();
			closeButton = new AxiomSystemButton();
			rightButton = new AxiomButton();
			iconPictureBox = new PictureBox();
			messageLabel = new Label();
			((ISupportInitialize)iconPictureBox).BeginInit();
			SuspendLayout();
			leftButton.BackColor = Color.Transparent;
			leftButton.Checked = false;
			leftButton.CheckedImage = null;
			leftButton.CheckedImageDisabled = null;
			leftButton.CheckedImageDown = null;
			leftButton.CheckedImageOver = null;
			leftButton.Color1 = Color.FromArgb(139, 168, 93);
			leftButton.Color2 = Color.FromArgb(44, 44, 44);
			leftButton.Color3 = Color.FromArgb(255, 255, 255);
			leftButton.DefaultImage = null;
			leftButton.ForeColor = Color.FromArgb(255, 255, 255);
			leftButton.ImageDisabled = null;
			leftButton.ImageDown = null;
			leftButton.ImageOver = null;
			leftButton.ImeMode = ImeMode.NoControl;
			leftButton.Location = new Point(97, 84);
			leftButton.Name = HiddenStrings.ResourceStrings.GetString(6070);
			leftButton.Size = new Size(75, 23);
			leftButton.Style = HiddenStrings.ResourceStrings.GetString(6082);
			leftButton.TabIndex = 3;
			leftButton.Undefined = false;
			leftButton.UndefinedImage = null;
			leftButton.UndefinedImageDown = null;
			leftButton.UndefinedImageOver = null;
			leftButton.UseVisualStyleBackColor = true;
			leftButton.Click += leftButton_Click;
			middleButton.BackColor = Color.Transparent;
			middleButton.Checked = false;
			middleButton.CheckedImage = null;
			middleButton.CheckedImageDisabled = null;
			middleButton.CheckedImageDown = null;
			middleButton.CheckedImageOver = null;
			middleButton.Color1 = Color.FromArgb(139, 168, 93);
			middleButton.Color2 = Color.FromArgb(44, 44, 44);
			middleButton.Color3 = Color.FromArgb(255, 255, 255);
			middleButton.DefaultImage = null;
			middleButton.ForeColor = Color.FromArgb(255, 255, 255);
			middleButton.ImageDisabled = null;
			middleButton.ImageDown = null;
			middleButton.ImageOver = null;
			middleButton.ImeMode = ImeMode.NoControl;
			middleButton.Location = new Point(178, 84);
			middleButton.Name = HiddenStrings.ResourceStrings.GetString(6100);
			middleButton.Size = new Size(75, 23);
			middleButton.Style = HiddenStrings.ResourceStrings.GetString(6112);
			middleButton.TabIndex = 2;
			middleButton.Undefined = false;
			middleButton.UndefinedImage = null;
			middleButton.UndefinedImageDown = null;
			middleButton.UndefinedImageOver = null;
			middleButton.UseVisualStyleBackColor = true;
			middleButton.Click += middleButton_Click;
			closeButton.CheckedImage = null;
			closeButton.CheckedImageDisabled = null;
			closeButton.CheckedImageDown = null;
			closeButton.CheckedImageOver = null;
			closeButton.Color1 = Color.FromArgb(139, 168, 93);
			closeButton.Color2 = Color.FromArgb(44, 44, 44);
			closeButton.DefaultImage = null;
			closeButton.Font = new Font(HiddenStrings.ResourceStrings.GetString(6130), 8f, FontStyle.Bold);
			closeButton.ForeColor = Color.FromArgb(255, 255, 255);
			closeButton.ImageDisabled = null;
			closeButton.ImageDown = null;
			closeButton.ImageOver = null;
			closeButton.ImeMode = ImeMode.NoControl;
			closeButton.Location = new Point(352, 12);
			closeButton.Name = HiddenStrings.ResourceStrings.GetString(6146);
			closeButton.Size = new Size(31, 15);
			closeButton.Style = HiddenStrings.ResourceStrings.GetString(6166);
			closeButton.SystemButtonType = AxiomSystemButton.SystemButtonTypeEnum.Close;
			closeButton.TabIndex = 1;
			closeButton.Text = HiddenStrings.ResourceStrings.GetString(6184);
			closeButton.UseVisualStyleBackColor = true;
			closeButton.Click += closeButton_Click;
			rightButton.BackColor = Color.Transparent;
			rightButton.Checked = false;
			rightButton.CheckedImage = null;
			rightButton.CheckedImageDisabled = null;
			rightButton.CheckedImageDown = null;
			rightButton.CheckedImageOver = null;
			rightButton.Color1 = Color.FromArgb(139, 168, 93);
			rightButton.Color2 = Color.FromArgb(44, 44, 44);
			rightButton.Color3 = Color.FromArgb(255, 255, 255);
			rightButton.DefaultImage = null;
			rightButton.ForeColor = Color.FromArgb(255, 255, 255);
			rightButton.ImageDisabled = null;
			rightButton.ImageDown = null;
			rightButton.ImageOver = null;
			rightButton.ImeMode = ImeMode.NoControl;
			rightButton.Location = new Point(259, 84);
			rightButton.Name = HiddenStrings.ResourceStrings.GetString(6190);
			rightButton.Size = new Size(75, 23);
			rightButton.Style = HiddenStrings.ResourceStrings.GetString(6202);
			rightButton.TabIndex = 0;
			rightButton.Undefined = false;
			rightButton.UndefinedImage = null;
			rightButton.UndefinedImageDown = null;
			rightButton.UndefinedImageOver = null;
			rightButton.UseVisualStyleBackColor = true;
			rightButton.Click += rightButton_Click;
			iconPictureBox.BackColor = Color.Transparent;
			iconPictureBox.BackgroundImageLayout = ImageLayout.Center;
			iconPictureBox.Location = new Point(11, 35);
			iconPictureBox.Name = HiddenStrings.ResourceStrings.GetString(6220);
			iconPictureBox.Size = new Size(55, 55);
			iconPictureBox.TabIndex = 4;
			iconPictureBox.TabStop = false;
			messageLabel.AutoEllipsis = true;
			messageLabel.BackColor = Color.Transparent;
			messageLabel.Font = new Font(HiddenStrings.ResourceStrings.GetString(6236), 11f, FontStyle.Regular, GraphicsUnit.Pixel, 238);
			messageLabel.ForeColor = Color.Black;
			messageLabel.Location = new Point(73, 32);
			messageLabel.Name = HiddenStrings.ResourceStrings.GetString(6256);
			messageLabel.Size = new Size(304, 49);
			messageLabel.TabIndex = 5;
			messageLabel.Text = HiddenStrings.ResourceStrings.GetString(6274);
			messageLabel.TextAlign = ContentAlignment.MiddleLeft;
			base.AutoScaleMode = AutoScaleMode.None;
			BackgroundImage = ControlImages.ImageResources.MessageBoxBackground();
			base.ClientSize = new Size(394, 112);
			base.Controls.Add(messageLabel);
			base.Controls.Add(iconPictureBox);
			base.Controls.Add(leftButton);
			base.Controls.Add(middleButton);
			base.Controls.Add(closeButton);
			base.Controls.Add(rightButton);
			DoubleBuffered = true;
			Font = new Font(HiddenStrings.ResourceStrings.GetString(6286), 12f, FontStyle.Regular, GraphicsUnit.Pixel, 238);
			base.FormBorderStyle = FormBorderStyle.None;
			base.Name = HiddenStrings.ResourceStrings.GetString(6306);
			ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterScreen;
			TransparencyKey = Color.Lime;
			((ISupportInitialize)iconPictureBox).EndInit();
			ResumeLayout(false);
		}

		/// <summary>
		/// Draws the title at (10,10) in the form font and ForeColor, then sets the label's color
		/// and text on every paint.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			string text = titleText;
			// Titles longer than 50 characters are cut to their first 50, with a resource-string
			// suffix appended.
			if (text.Length > 50)
			{
				text = text.Substring(0, 50);
				text += HiddenStrings.ResourceStrings.GetString(6340);
			}
			using (Brush brush = new SolidBrush(ForeColor))
			    e.Graphics.DrawString(text, base.Font, brush, 10f, 10f);
			messageLabel.ForeColor = ForeColor;
			messageLabel.Text = messageText;
		}

		/// <summary>
		/// Reports Cancel whatever the buttonType is.
		/// </summary>
		private void closeButton_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// The left button is visible only for YesNoCancel and AbortRetryIgnore, so these are the
		/// only cases handled.
		/// </summary>
		private void leftButton_Click(object sender, EventArgs e)
		{
			switch (buttonType)
			{
			case MessageBoxButtons.YesNoCancel:
				DialogResult = DialogResult.Yes;
				Close();
				break;
			case MessageBoxButtons.AbortRetryIgnore:
				DialogResult = DialogResult.Abort;
				Close();
				break;
			}
		}

		/// <summary>
		/// Covers every layout that shows the middle button; the OK layout hides it, so OK has no
		/// case here.
		/// </summary>
		private void middleButton_Click(object sender, EventArgs e)
		{
			switch (buttonType)
			{
			case MessageBoxButtons.OKCancel:
				DialogResult = DialogResult.OK;
				Close();
				break;
			case MessageBoxButtons.YesNo:
				DialogResult = DialogResult.Yes;
				Close();
				break;
			case MessageBoxButtons.YesNoCancel:
				DialogResult = DialogResult.No;
				Close();
				break;
			case MessageBoxButtons.RetryCancel:
				DialogResult = DialogResult.Retry;
				Close();
				break;
			case MessageBoxButtons.AbortRetryIgnore:
				DialogResult = DialogResult.Retry;
				Close();
				break;
			}
		}

		/// <summary>
		/// The right button is visible in every layout and gives the last result of each set, such
		/// as Ignore under AbortRetryIgnore.
		/// </summary>
		private void rightButton_Click(object sender, EventArgs e)
		{
			switch (buttonType)
			{
			case MessageBoxButtons.OK:
				DialogResult = DialogResult.OK;
				Close();
				break;
			case MessageBoxButtons.OKCancel:
				DialogResult = DialogResult.Cancel;
				Close();
				break;
			case MessageBoxButtons.YesNo:
				DialogResult = DialogResult.No;
				Close();
				break;
			case MessageBoxButtons.YesNoCancel:
				DialogResult = DialogResult.Cancel;
				Close();
				break;
			case MessageBoxButtons.RetryCancel:
				DialogResult = DialogResult.Cancel;
				Close();
				break;
			case MessageBoxButtons.AbortRetryIgnore:
				DialogResult = DialogResult.Ignore;
				Close();
				break;
			}
		}
	}
}
