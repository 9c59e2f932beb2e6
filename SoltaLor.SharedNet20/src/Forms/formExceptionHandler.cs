/*
 * Shows a modal dialog that describes an exception and lets the user add a description and export
 * the report. ShowException creates the form, and its constructor fills read-only Software,
 * Message, Data and Stack Trace boxes by walking the exception and its chain of inner exceptions.
 * The clipboard, file and mail exports all format their text through WriteExceptionDetails, so
 * each one produces the same sectioned report. The static SilentReporting flag chooses between
 * sending by SMTP and sending through a Mapi object. Only a successful SMTP send sets
 * alreadyReported, which the Close handler checks before it lets the dialog close.
 */
namespace SoltaLor.SharedNet20.Forms
{
	using System;
	using System.Text;
	using System.Windows.Forms;
	using System.Diagnostics;
	using System.Collections;

	using SoltaLor.SharedNet20.Properties;
	using SoltaLor.SharedNet20.Win32;

	public class formExceptionHandler : Form
	{
		private const string MAIL_TO = "exceptions@vendor.example";
		private const string MAIL_FROM = "exceptions@vendor.example";

		/// <summary>
		/// Built once per instance from the product name and version, and shared by both mail
		/// paths.
		/// </summary>
		private readonly string MAIL_SUBJECT = string.Format("Exception Report for {0} {1}", Application.ProductName, Application.ProductVersion);

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Button btnReportException;
		private System.Windows.Forms.Button btnHelp;
		private System.Windows.Forms.Button btnSaveToFile;
		private System.Windows.Forms.TextBox txtDetailsMessage;
		private System.Windows.Forms.Label lblDetailsMessage;
		private System.Windows.Forms.Label lblDetailsStackTrace;
		private System.Windows.Forms.TextBox txtDetailsStackTrace;
		private System.Windows.Forms.Label lblDetailsData;
		private System.Windows.Forms.TextBox txtDetailsData;
		private System.Windows.Forms.SaveFileDialog dlgSaveFile;
		private System.Windows.Forms.TabControl tabControlMain;
		private System.Windows.Forms.TabPage tabDetails;
		private System.Windows.Forms.TabPage tabDescription;
		private System.Windows.Forms.TextBox txtDescription;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.Button btnCopyToClipboard;
		private System.Windows.Forms.Panel pnlTabControl;
		private System.Windows.Forms.Panel pnlButtons;
		private System.Windows.Forms.Panel pnlDetailsStackTrace;
		private System.Windows.Forms.Panel pnlDetailsData;
		private System.Windows.Forms.Panel pnlDetailsMessage;
		private System.Windows.Forms.Panel pnlSoftware;
		private System.Windows.Forms.TextBox txtDetailsSoftware;
		private System.Windows.Forms.Label lblDetailsSoftware;
		private Exception exception;
		/// <summary>
		/// Only ReportExceptionSilent sets this, after smtp.Send returns without throwing; the Mapi
		/// path leaves it false, so closing after that path still asks the question.
		/// </summary>
		private bool alreadyReported = false;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager formResources = new System.ComponentModel.ComponentResourceManager(typeof (formExceptionHandler));
			this.btnClose = new Button();
			this.btnReportException = new Button();
			this.btnHelp = new Button();
			this.btnSaveToFile = new Button();
			this.lblDetailsData = new Label();
			this.txtDetailsData = new TextBox();
			this.txtDetailsMessage = new TextBox();
			this.lblDetailsMessage = new Label();
			this.lblDetailsStackTrace = new Label();
			this.txtDetailsStackTrace = new TextBox();
			this.dlgSaveFile = new SaveFileDialog();
			this.tabControlMain = new TabControl();
			this.tabDescription = new TabPage();
			this.txtDescription = new TextBox();
			this.lblDescription = new Label();
			this.tabDetails = new TabPage();
			this.pnlDetailsStackTrace = new Panel();
			this.pnlDetailsData = new Panel();
			this.pnlDetailsMessage = new Panel();
			this.pnlSoftware = new Panel();
			this.txtDetailsSoftware = new TextBox();
			this.lblDetailsSoftware = new Label();
			this.btnCopyToClipboard = new Button();
			this.pnlTabControl = new Panel();
			this.pnlButtons = new Panel();
			this.tabControlMain.SuspendLayout();
			this.tabDescription.SuspendLayout();
			this.tabDetails.SuspendLayout();
			this.pnlDetailsStackTrace.SuspendLayout();
			this.pnlDetailsData.SuspendLayout();
			this.pnlDetailsMessage.SuspendLayout();
			this.pnlSoftware.SuspendLayout();
			this.pnlTabControl.SuspendLayout();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();

			this.btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnClose.DialogResult = DialogResult.Cancel;
			this.btnClose.FlatStyle = FlatStyle.System;
			this.btnClose.Location = new System.Drawing.Point(407, 3);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 4;
			this.btnClose.Text = "&Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new EventHandler(this.btnClose_Click);

			this.btnReportException.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnReportException.FlatStyle = FlatStyle.System;
			this.btnReportException.Location = new System.Drawing.Point(124, 3);
			this.btnReportException.Name = "btnReportException";
			this.btnReportException.Size = new System.Drawing.Size(95, 23);
			this.btnReportException.TabIndex = 1;
			this.btnReportException.Text = "&Report Exception";
			this.btnReportException.UseVisualStyleBackColor = true;
			this.btnReportException.Click += new EventHandler(this.btnSendEmail_Click);

			this.btnHelp.FlatStyle = FlatStyle.System;
			this.btnHelp.Location = new System.Drawing.Point(12, 3);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Size = new System.Drawing.Size(75, 23);
			this.btnHelp.TabIndex = 0;
			this.btnHelp.Text = "&Help";
			this.btnHelp.UseVisualStyleBackColor = true;
			this.btnHelp.Click += new EventHandler(this.btnHelp_Click);

			this.btnSaveToFile.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnSaveToFile.FlatStyle = FlatStyle.System;
			this.btnSaveToFile.Location = new System.Drawing.Point(326, 3);
			this.btnSaveToFile.Name = "btnSaveToFile";
			this.btnSaveToFile.Size = new System.Drawing.Size(75, 23);
			this.btnSaveToFile.TabIndex = 3;
			this.btnSaveToFile.Text = "&Save to File";
			this.btnSaveToFile.UseVisualStyleBackColor = true;
			this.btnSaveToFile.Click += new EventHandler(this.btnSaveToFile_Click);

			this.lblDetailsData.AutoSize = true;
			this.lblDetailsData.Dock = DockStyle.Top;
			this.lblDetailsData.ImeMode = ImeMode.NoControl;
			this.lblDetailsData.Location = new System.Drawing.Point(4, 4);
			this.lblDetailsData.Name = "lblDetailsData";
			this.lblDetailsData.Size = new System.Drawing.Size(33, 13);
			this.lblDetailsData.TabIndex = 0;
			this.lblDetailsData.Text = "Data:";

			this.txtDetailsData.Dock = DockStyle.Fill;
			this.txtDetailsData.Location = new System.Drawing.Point(4, 17);
			this.txtDetailsData.Multiline = true;
			this.txtDetailsData.Name = "txtDetailsData";
			this.txtDetailsData.ReadOnly = true;
			this.txtDetailsData.ScrollBars = ScrollBars.Vertical;
			this.txtDetailsData.Size = new System.Drawing.Size(446, 79);
			this.txtDetailsData.TabIndex = 1;

			this.txtDetailsMessage.Dock = DockStyle.Fill;
			this.txtDetailsMessage.Location = new System.Drawing.Point(4, 17);
			this.txtDetailsMessage.Multiline = true;
			this.txtDetailsMessage.Name = "txtDetailsMessage";
			this.txtDetailsMessage.ReadOnly = true;
			this.txtDetailsMessage.ScrollBars = ScrollBars.Vertical;
			this.txtDetailsMessage.Size = new System.Drawing.Size(446, 79);
			this.txtDetailsMessage.TabIndex = 1;

			this.lblDetailsMessage.AutoSize = true;
			this.lblDetailsMessage.Dock = DockStyle.Top;
			this.lblDetailsMessage.ImeMode = ImeMode.NoControl;
			this.lblDetailsMessage.Location = new System.Drawing.Point(4, 4);
			this.lblDetailsMessage.Name = "lblDetailsMessage";
			this.lblDetailsMessage.Size = new System.Drawing.Size(53, 13);
			this.lblDetailsMessage.TabIndex = 0;
			this.lblDetailsMessage.Text = "Message:";

			this.lblDetailsStackTrace.AutoSize = true;
			this.lblDetailsStackTrace.Dock = DockStyle.Top;
			this.lblDetailsStackTrace.Location = new System.Drawing.Point(4, 4);
			this.lblDetailsStackTrace.Name = "lblDetailsStackTrace";
			this.lblDetailsStackTrace.Size = new System.Drawing.Size(69, 13);
			this.lblDetailsStackTrace.TabIndex = 0;
			this.lblDetailsStackTrace.Text = "Stack Trace:";

			this.txtDetailsStackTrace.Dock = DockStyle.Fill;
			this.txtDetailsStackTrace.Location = new System.Drawing.Point(4, 17);
			this.txtDetailsStackTrace.Multiline = true;
			this.txtDetailsStackTrace.Name = "txtDetailsStackTrace";
			this.txtDetailsStackTrace.ReadOnly = true;
			this.txtDetailsStackTrace.ScrollBars = ScrollBars.Vertical;
			this.txtDetailsStackTrace.Size = new System.Drawing.Size(446, 131);
			this.txtDetailsStackTrace.TabIndex = 1;

			this.dlgSaveFile.FileName = "Exception";
			this.dlgSaveFile.Filter = "Text Files (*.txt)|*.txt|All Files (*.*)|*.*";
			this.dlgSaveFile.ShowHelp = true;
			this.dlgSaveFile.Title = "Save Unhandled Exception Details";
			this.dlgSaveFile.HelpRequest += new EventHandler(this.dlgSaveFile_HelpRequest);

			this.tabControlMain.Controls.Add(this.tabDescription);
			this.tabControlMain.Controls.Add(this.tabDetails);
			this.tabControlMain.Dock = DockStyle.Fill;
			this.tabControlMain.Location = new System.Drawing.Point(8, 8);
			this.tabControlMain.Name = "tabControlMain";
			this.tabControlMain.SelectedIndex = 0;
			this.tabControlMain.Size = new System.Drawing.Size(478, 494);
			this.tabControlMain.TabIndex = 0;
			this.tabControlMain.TabStop = false;

			this.tabDescription.Controls.Add(this.txtDescription);
			this.tabDescription.Controls.Add(this.lblDescription);
			this.tabDescription.Location = new System.Drawing.Point(4, 22);
			this.tabDescription.Name = "tabDescription";
			this.tabDescription.Padding = new Padding(8);
			this.tabDescription.Size = new System.Drawing.Size(470, 468);
			this.tabDescription.TabIndex = 1;
			this.tabDescription.Text = " Description ";
			this.tabDescription.UseVisualStyleBackColor = true;

			this.txtDescription.Dock = DockStyle.Fill;
			this.txtDescription.Location = new System.Drawing.Point(8, 83);
			this.txtDescription.Multiline = true;
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.ScrollBars = ScrollBars.Vertical;
			this.txtDescription.Size = new System.Drawing.Size(454, 377);
			this.txtDescription.TabIndex = 1;

			this.lblDescription.Dock = DockStyle.Top;
			this.lblDescription.ImeMode = ImeMode.NoControl;
			this.lblDescription.Location = new System.Drawing.Point(8, 8);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(454, 75);
			this.lblDescription.TabIndex = 0;
			this.lblDescription.Text = formResources.GetString("lblDescription.Text");

			this.tabDetails.Controls.Add(this.pnlDetailsStackTrace);
			this.tabDetails.Controls.Add(this.pnlDetailsData);
			this.tabDetails.Controls.Add(this.pnlDetailsMessage);
			this.tabDetails.Controls.Add(this.pnlSoftware);
			this.tabDetails.Location = new System.Drawing.Point(4, 22);
			this.tabDetails.Name = "tabDetails";
			this.tabDetails.Padding = new Padding(8);
			this.tabDetails.Size = new System.Drawing.Size(470, 468);
			this.tabDetails.TabIndex = 0;
			this.tabDetails.Text = " Details ";
			this.tabDetails.UseVisualStyleBackColor = true;

			this.pnlDetailsStackTrace.Controls.Add(this.txtDetailsStackTrace);
			this.pnlDetailsStackTrace.Controls.Add(this.lblDetailsStackTrace);
			this.pnlDetailsStackTrace.Dock = DockStyle.Fill;
			this.pnlDetailsStackTrace.Location = new System.Drawing.Point(8, 308);
			this.pnlDetailsStackTrace.Name = "pnlDetailsStackTrace";
			this.pnlDetailsStackTrace.Padding = new Padding(4);
			this.pnlDetailsStackTrace.Size = new System.Drawing.Size(454, 152);
			this.pnlDetailsStackTrace.TabIndex = 3;

			this.pnlDetailsData.Controls.Add(this.txtDetailsData);
			this.pnlDetailsData.Controls.Add(this.lblDetailsData);
			this.pnlDetailsData.Dock = DockStyle.Top;
			this.pnlDetailsData.Location = new System.Drawing.Point(8, 208);
			this.pnlDetailsData.Name = "pnlDetailsData";
			this.pnlDetailsData.Padding = new Padding(4);
			this.pnlDetailsData.Size = new System.Drawing.Size(454, 100);
			this.pnlDetailsData.TabIndex = 2;

			this.pnlDetailsMessage.Controls.Add(this.txtDetailsMessage);
			this.pnlDetailsMessage.Controls.Add(this.lblDetailsMessage);
			this.pnlDetailsMessage.Dock = DockStyle.Top;
			this.pnlDetailsMessage.Location = new System.Drawing.Point(8, 108);
			this.pnlDetailsMessage.Name = "pnlDetailsMessage";
			this.pnlDetailsMessage.Padding = new Padding(4);
			this.pnlDetailsMessage.Size = new System.Drawing.Size(454, 100);
			this.pnlDetailsMessage.TabIndex = 1;

			this.pnlSoftware.Controls.Add(this.txtDetailsSoftware);
			this.pnlSoftware.Controls.Add(this.lblDetailsSoftware);
			this.pnlSoftware.Dock = DockStyle.Top;
			this.pnlSoftware.Location = new System.Drawing.Point(8, 8);
			this.pnlSoftware.Name = "pnlSoftware";
			this.pnlSoftware.Padding = new Padding(4);
			this.pnlSoftware.Size = new System.Drawing.Size(454, 100);
			this.pnlSoftware.TabIndex = 0;

			this.txtDetailsSoftware.Dock = DockStyle.Fill;
			this.txtDetailsSoftware.Location = new System.Drawing.Point(4, 17);
			this.txtDetailsSoftware.Multiline = true;
			this.txtDetailsSoftware.Name = "txtDetailsSoftware";
			this.txtDetailsSoftware.ReadOnly = true;
			this.txtDetailsSoftware.ScrollBars = ScrollBars.Vertical;
			this.txtDetailsSoftware.Size = new System.Drawing.Size(446, 79);
			this.txtDetailsSoftware.TabIndex = 1;

			this.lblDetailsSoftware.AutoSize = true;
			this.lblDetailsSoftware.Dock = DockStyle.Top;
			this.lblDetailsSoftware.ImeMode = ImeMode.NoControl;
			this.lblDetailsSoftware.Location = new System.Drawing.Point(4, 4);
			this.lblDetailsSoftware.Name = "lblDetailsSoftware";
			this.lblDetailsSoftware.Size = new System.Drawing.Size(52, 13);
			this.lblDetailsSoftware.TabIndex = 0;
			this.lblDetailsSoftware.Text = "Software:";

			this.btnCopyToClipboard.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnCopyToClipboard.FlatStyle = FlatStyle.System;
			this.btnCopyToClipboard.Location = new System.Drawing.Point(225, 3);
			this.btnCopyToClipboard.Name = "btnCopyToClipboard";
			this.btnCopyToClipboard.Size = new System.Drawing.Size(95, 23);
			this.btnCopyToClipboard.TabIndex = 2;
			this.btnCopyToClipboard.Text = "C&opy to Clipboard";
			this.btnCopyToClipboard.UseVisualStyleBackColor = true;
			this.btnCopyToClipboard.Click += new EventHandler(this.btnCopyToClipboard_Click);

			this.pnlTabControl.Controls.Add(this.tabControlMain);
			this.pnlTabControl.Dock = DockStyle.Fill;
			this.pnlTabControl.Location = new System.Drawing.Point(0, 0);
			this.pnlTabControl.Name = "pnlTabControl";
			this.pnlTabControl.Padding = new Padding(8);
			this.pnlTabControl.Size = new System.Drawing.Size(494, 510);
			this.pnlTabControl.TabIndex = 0;

			this.pnlButtons.Controls.Add(this.btnHelp);
			this.pnlButtons.Controls.Add(this.btnClose);
			this.pnlButtons.Controls.Add(this.btnSaveToFile);
			this.pnlButtons.Controls.Add(this.btnReportException);
			this.pnlButtons.Controls.Add(this.btnCopyToClipboard);
			this.pnlButtons.Dock = DockStyle.Bottom;
			this.pnlButtons.Location = new System.Drawing.Point(0, 510);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(494, 38);
			this.pnlButtons.TabIndex = 1;

			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(494, 548);
			this.Controls.Add(this.pnlTabControl);
			this.Controls.Add(this.pnlButtons);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(500, 580);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(500, 580);
			this.Name = "formExceptionHandler";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = SizeGripStyle.Hide;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Unhandled Application Exception";
			this.Activated += new EventHandler(this.formExceptionHandler_Activated);
			this.HelpRequested += new HelpEventHandler(this.formExceptionHandler_HelpRequested);
			this.tabControlMain.ResumeLayout(false);
			this.tabDescription.ResumeLayout(false);
			this.tabDescription.PerformLayout();
			this.tabDetails.ResumeLayout(false);
			this.pnlDetailsStackTrace.ResumeLayout(false);
			this.pnlDetailsStackTrace.PerformLayout();
			this.pnlDetailsData.ResumeLayout(false);
			this.pnlDetailsData.PerformLayout();
			this.pnlDetailsMessage.ResumeLayout(false);
			this.pnlDetailsMessage.PerformLayout();
			this.pnlSoftware.ResumeLayout(false);
			this.pnlSoftware.PerformLayout();
			this.pnlTabControl.ResumeLayout(false);
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Blocks until the dialog closes; the using block then disposes the form and its
		/// components.
		/// </summary>
		public static void ShowException(Exception e)
		{
			using (formExceptionHandler ehnd = new formExceptionHandler(e))
				ehnd.ShowDialog();
		}

		/// <summary>
		/// Static and shared by every instance; it must be set before ShowException, because the
		/// constructor reads it once to decide whether btnHelp is visible.
		/// </summary>
		private static string helpTopic = string.Empty;
		public static string HelpTopic
		{
			get { return formExceptionHandler.helpTopic; }
			set { formExceptionHandler.helpTopic = value; }
		}

		/// <summary>
		/// Read on each Report Exception click, so changing it affects forms that are already open.
		/// </summary>
		private static bool silentReporting = false;
		public static bool SilentReporting
		{
			get { return formExceptionHandler.silentReporting; }
			set { formExceptionHandler.silentReporting = value; }
		}

		private formExceptionHandler(Exception ex)
		{
			// Must run before LoadExceptionInfo, which writes into the text boxes created here.
			this.InitializeComponent();

			this.exception = ex;
			this.LoadExceptionInfo();

			this.btnHelp.Visible = (false == string.IsNullOrEmpty(helpTopic));
		}

		/// <summary>
		/// Produces one "key: value" line per Data entry, with a null value written as empty; for
		/// example, {Id=5, Name=null} gives "Id: 5" and "Name: " on two lines. Null or empty Data
		/// yields a single newline, so the inner-exception section still ends its header block.
		/// </summary>
		private string GetExceptionData(Exception ex)
		{
			if (ex == null || ex.Data == null || ex.Data.Count == 0)
				return Environment.NewLine;

			StringBuilder bldr = new StringBuilder();
			foreach (DictionaryEntry entry in ex.Data)
			{
				bldr.AppendFormat("{0}: {1}", entry.Key.ToString(), entry.Value == null ? string.Empty : entry.Value.ToString());
				bldr.AppendLine();
			}
			return bldr.ToString();
		}

		/// <summary>
		/// Reads members of the exception field directly, so the field must be set first.
		/// </summary>
		private void LoadExceptionInfo()
		{
			this.Text = string.Format("{0} Unhandled Exception", Application.ProductName);

			StringBuilder bldrSW = new StringBuilder();
			bldrSW.AppendFormat("{0} version {1}", Application.ProductName, Application.ProductVersion);
			bldrSW.AppendLine();
			bldrSW.AppendLine(Environment.OSVersion.ToString());
			bldrSW.AppendLine(Application.CurrentCulture.DisplayName);
			bldrSW.AppendFormat("CLR version {0}", Environment.Version.ToString());
			this.txtDetailsSoftware.Text = bldrSW.ToString();

			StringBuilder bldrMsg = new StringBuilder();
			StringBuilder bldrData = new StringBuilder();
			StringBuilder bldrStk = new StringBuilder();

			bldrMsg.AppendFormat("{0} Exception:", exception.Source ?? string.Empty);
			bldrMsg.AppendLine();
			bldrMsg.AppendLine(exception.Message ?? string.Empty);
			// The outer data section is written only when there are entries, but every inner
			// exception below always adds a header.
			if (exception.Data != null && exception.Data.Count > 0)
			{
				bldrData.AppendLine("Exception:");
				bldrData.AppendLine(GetExceptionData(exception));
			}
			bldrStk.AppendLine("Exception:");
			bldrStk.AppendLine(exception.StackTrace ?? string.Empty);

			// Inner exceptions are numbered by depth from 1: for outer→A→B, A is "Inner Exception
			// 1" and B is "Inner Exception 2" in all three boxes.
			Exception inner = exception.InnerException;
			int count = 0;
			while (inner != null)
			{
				count++;

				bldrMsg.AppendLine();
				bldrMsg.AppendFormat("{0} Inner Exception {1}:", (inner.Source ?? string.Empty), count.ToString());
				bldrMsg.AppendLine();
				bldrMsg.AppendLine(inner.Message ?? string.Empty);

				bldrData.AppendFormat("Inner Exception {0}:", count.ToString());
				bldrData.AppendLine();
				bldrData.Append(GetExceptionData(inner));

				bldrStk.AppendLine();
				bldrStk.AppendFormat("Inner Exception {0}:", count.ToString());
				bldrStk.AppendLine();
				bldrStk.AppendLine(inner.StackTrace ?? string.Empty);

				inner = inner.InnerException;
			}

			this.txtDetailsMessage.Text = bldrMsg.ToString();
			this.txtDetailsStackTrace.Text = bldrStk.ToString();
			this.txtDetailsData.Text = bldrData.ToString();
			// Because inner-exception headers are always written, the panel is hidden only when
			// the outer Data is empty and there are no inner exceptions.
			this.pnlDetailsData.Visible = (false == string.IsNullOrEmpty(txtDetailsData.Text));
		}

		/// <summary>
		/// Writes the sections in the order Software, Description, Message, Data, Stack Trace, with
		/// a blank line after each. The Data heading is written even when its panel is hidden, and
		/// the description is whatever the user has typed at the moment of export.
		/// </summary>
		private void WriteExceptionDetails(System.IO.TextWriter writer)
		{
			writer.WriteLine("Software:");
			writer.WriteLine(this.txtDetailsSoftware.Text);
			writer.WriteLine();

			writer.WriteLine("Description:");
			writer.WriteLine(this.txtDescription.Text);
			writer.WriteLine();

			writer.WriteLine("Message:");
			writer.WriteLine(this.txtDetailsMessage.Text);
			writer.WriteLine();

			writer.WriteLine("Data:");
			writer.WriteLine(this.txtDetailsData.Text);
			writer.WriteLine();

			writer.WriteLine("Stack Trace:");
			writer.WriteLine(this.txtDetailsStackTrace.Text);
			writer.WriteLine();
		}

		private string GetExceptionDetails()
		{
			using (System.IO.StringWriter sw = new System.IO.StringWriter())
			{
				WriteExceptionDetails(sw);
				return sw.ToString();
			}
		}

		/// <summary>
		/// The same address is used for From and Sender. If sending throws, the error dialog names
		/// the recipient and alreadyReported stays false.
		/// </summary>
		private void ReportExceptionSilent()
		{
			using (WaitNotifier wnf = new WaitNotifier(this))
			{
				System.Net.Mail.MailMessage mailMsg = new System.Net.Mail.MailMessage();
				mailMsg.From = new System.Net.Mail.MailAddress(MAIL_FROM);
				mailMsg.Sender = mailMsg.From;
				mailMsg.To.Add(new System.Net.Mail.MailAddress(MAIL_TO));
				mailMsg.Subject = MAIL_SUBJECT;
				mailMsg.Body = this.GetExceptionDetails();

				try
				{
					System.Net.NetworkCredential credentials = new System.Net.NetworkCredential("SMTP_USER", "SMTP_PASSWORD");
					System.Net.Mail.SmtpClient smtp = new System.Net.Mail.SmtpClient("mail.vendor.example");
					smtp.Port = 25;
					smtp.Credentials = credentials;
					smtp.Send(mailMsg);

					alreadyReported = true;

					Dialogs.ShowInformation(Messages.INFO_EXCEPTION_REPORTED);
				}
				catch (Exception ex)
				{
					Dialogs.ShowException(ex, string.Format(Messages.ERROR_EXCEPTION_REPORTING, MAIL_TO));
				}
			}
		}

		private void ReportException()
		{
			using (WaitNotifier wnf = new WaitNotifier(this))
			{
				try
				{
					// Logon below receives the form's window handle as it stands after this
					// recreation.
					this.RecreateHandle();

					Mapi map = new Mapi();
					map.Logon(this.Handle);
					map.Reset();
					map.AddRecip(MAIL_TO, null, false);
					map.Send(MAIL_SUBJECT, this.GetExceptionDetails(), true);
					map.Logoff();
				}
				catch (Exception ex)
				{
					Dialogs.ShowException(ex, string.Format(Messages.ERROR_EXCEPTION_REPORTING, MAIL_TO));
				}
			}
		}

		/// <summary>
		/// File.CreateText overwrites an existing file. This returns true whenever it does not
		/// throw; I/O errors propagate to the caller's catch block.
		/// </summary>
		private bool WriteExceptionFile(string file)
		{
			using (System.IO.StreamWriter swEx = System.IO.File.CreateText(file))
			{
				this.WriteExceptionDetails(swEx);
				swEx.Flush();
			}
			return true;
		}

		private void btnSendEmail_Click(object sender, EventArgs e)
		{
			if (silentReporting)
				this.ReportExceptionSilent();
			else
				this.ReportException();
		}

		private void btnSaveToFile_Click(object sender, EventArgs e)
		{
			// The suggested name is reset on every click; with the first filter selected, the
			// dialog appends .txt.
			this.dlgSaveFile.FileName = string.Format("{0} Unhandled Exception", Application.ProductName);
			if (this.dlgSaveFile.ShowDialog() == DialogResult.OK)
			{
				using (WaitNotifier wnf = new WaitNotifier(this))
				{
					try
					{
						if (WriteExceptionFile(this.dlgSaveFile.FileName))
							Dialogs.ShowInformation(string.Format(Messages.INFO_EXCEPTION_SAVED, this.dlgSaveFile.FileName));
					}
					catch (Exception ex)
					{
						Dialogs.ShowException(ex, Messages.ERROR_EXCEPTION_SAVING);
					}
				}
			}
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			// btnClose carries DialogResult.Cancel, and it is also the form's CancelButton, so
			// both a click and Escape would close the modal form. Resetting to None keeps the form
			// open unless the code below restores Cancel.
			this.DialogResult = DialogResult.None;

			if (alreadyReported == false)
			{
				// Answering No keeps the dialog open; any other answer falls through and closes
				// it.
				if (Dialogs.ShowQuestion(Messages.QUESTION_EXCEPTION_SEND, false) == DialogResult.No)
					return;
			}

			this.DialogResult = DialogResult.Cancel;
		}

		private void btnCopyToClipboard_Click(object sender, EventArgs e)
		{
			using (WaitNotifier wnf = new WaitNotifier(this))
			{
				try
				{
					using (System.IO.StringWriter sw = new System.IO.StringWriter())
					{
						this.WriteExceptionDetails(sw);
						Clipboard.SetText(sw.ToString());
					}
					Dialogs.ShowInformation(Messages.INFO_EXCEPTION_COPIED);
				}
				catch (Exception ex)
				{
					Dialogs.ShowException(ex, Messages.ERROR_EXCEPTION_COPYING);
				}
			}
		}

		private void formExceptionHandler_Activated(object sender, EventArgs e)
		{
			// The tab control starts with TabStop false and joins the tab order only once the form
			// has been activated.
			this.tabControlMain.TabStop = true;
		}

		private void formExceptionHandler_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			// Handled is set only when the topic actually opened, otherwise the event keeps its
			// default handling; the null check covers callers that pass no arguments.
			if (ProductHelp.OpenHelpTopic(this, helpTopic) && hlpevent != null)
				hlpevent.Handled = true;
		}

		private void btnHelp_Click(object sender, EventArgs e)
		{
			// This handler and the save dialog's help request both raise the form's HelpRequested
			// event, so every help request reaches formExceptionHandler_HelpRequested.
			this.OnHelpRequested(new HelpEventArgs(MousePosition));
		}

		private void dlgSaveFile_HelpRequest(object sender, EventArgs e)
		{
			this.OnHelpRequested(new HelpEventArgs(MousePosition));
		}
	}
}
