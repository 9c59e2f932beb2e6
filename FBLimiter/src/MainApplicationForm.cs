/*
 * Runs the main window of the limiter. The button bar picks which site `currentSite` names, and
 * each lock button works on that site. Each lock handler follows the same round trip: it reads the
 * whole SitePermissions from ClientCommunicator.GetOptions, edits the entry for `currentSite`,
 * writes the whole object back with SendOptions, then redraws through RefreshOptions.
 * RefreshOptions is the one place that maps permissions onto the lock buttons, the time grid and
 * the tab title. It runs on load, after each change or site switch, and every ten minutes from a
 * background thread. A null read or a failed send shows a fatal-error box and closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DorneBex;
using System.Reflection;
using FBLimiterShared.Source;
using System.Threading;
using System.Runtime.InteropServices;
using FBLimiterShared;
using SoltaLor.SharedNet20;
using SoltaLor.SharedNet20.Forms;
using FBLimiter.Properties;
namespace FBLimiter
{
    public partial class MainApplicationForm : Form
    {
        #region Externals
        /// <summary>
        /// Win32 imports used only by the two MouseDown handlers below, which pass a left press on
        /// the title area on to the form's own window.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, int wParam, int lParam);
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern bool ReleaseCapture();
        /// <summary>
        /// Message number that WndProc intercepts to open axiomContextMenuStrip1 at the cursor
        /// instead of the default handling.
        /// </summary>
        private const int WMTaskbarRClick = 787;
        #endregion

        #region Event Handling
        /// <summary>
        /// Only the left button acts. The capture held by pictureBox1 is released before the
        /// message is sent to the form's own handle.
        /// </summary>
        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(this.Handle, 0xa1, 0x2, 0);
            }
        }


        /// <summary>
        /// Same pair of calls as pictureBox1_MouseDown, so a press on the title label behaves like
        /// a press on the strip behind it.
        /// </summary>
        private void mainFormText_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(this.Handle, 0xa1, 0x2, 0);
            }
        }
        #endregion

        #region State_Variables
        /// <summary>
        /// Set only by the second constructor, and it must be set before Initialize reads it; when
        /// true, the account settings item is left off the button bar.
        /// </summary>
        private bool ignoreAccountSettings;
        /// <summary>
        /// Key passed to every GetPermissionForSite and GetLockState call. The site click handlers
        /// also compare it to skip a switch to the site already shown.
        /// </summary>
        private string currentSite;
        /// <summary>
        /// Set from the Name of the clicked bar item whenever the site changes.
        /// </summary>
        private string siteTitle;
        /// <summary>
        /// Created in Initialize; every permission read and write in this form goes through it.
        /// </summary>
        private ClientCommunicator clientCommunicator;
        #endregion
        #region Constructors and Destructor
        /// <summary>
        /// Order matters: the site fields are set first, Region is built after InitializeComponent
        /// has created the designer controls, and Initialize runs last because it adds to
        /// buttonBar.
        /// </summary>
        public MainApplicationForm()
        {
            currentSite = "facebook.com";
            siteTitle = "Facebook";
            InitializeComponent();
            // Pure green (0,255,0) equals Color.Lime, the designer's TransparencyKey and
            // BackColor, so the borderless window is clipped to the shape of the background
            // bitmap.
            Region = Shared.GetRegion(FBLimiter.Properties.Resources.MainDialogBackground, Color.FromArgb(0, 255, 0));
            Initialize();
        }

        /// <summary>
        /// Same as the default constructor, except the flag is stored before Initialize so the
        /// account settings item can be left out.
        /// </summary>
        public MainApplicationForm(bool ignoreAccountSettings)
        {
            currentSite = "facebook.com";
            siteTitle = "Facebook";
            InitializeComponent();
            this.ignoreAccountSettings = ignoreAccountSettings;
            Region = Shared.GetRegion(FBLimiter.Properties.Resources.MainDialogBackground, Color.FromArgb(0, 255, 0));
            Initialize();
        }

        /// <summary>
        /// Adds the bar items in display order: the two site items, the optional account item, then
        /// About last. Then it creates the communicator and links the scroll bar.
        /// </summary>
        private void Initialize()
        {
            AxiomButtonBarItem buttonItemFB = new AxiomButtonBarItem();
            buttonItemFB.Name = "Facebook";
            buttonItemFB.ItemImage = FBLimiter.Properties.Resources.FaceBookNormal;
            buttonItemFB.ItemOverImage = FBLimiter.Properties.Resources.FaceBookOver;
            buttonItemFB.ItemDisabledImage = FBLimiter.Properties.Resources.FaceBookDisabled;
            // Clicking this item switches `currentSite`; hovering it only changes the help text.
            buttonItemFB.MouseClick += buttonItemFacebook_MouseClick;
            buttonItemFB.MouseEnter += buttonItemFB_MouseEnter;
            buttonBar.Items.Add(buttonItemFB);
            // Create a second button
            AxiomButtonBarItem buttonItemYT = new AxiomButtonBarItem();
            buttonItemYT.Name = "Youtube";
            buttonItemYT.ItemImage = FBLimiter.Properties.Resources.YouTubeNormal;
            buttonItemYT.ItemOverImage = FBLimiter.Properties.Resources.YouTubeOver;
            buttonItemYT.ItemDisabledImage = FBLimiter.Properties.Resources.YouTubeDisabled;
            buttonItemYT.MouseClick += buttonItemYoutube_MouseClick;
            buttonItemYT.MouseEnter += buttonItemYT_MouseEnter;
            buttonBar.Items.Add(buttonItemYT);
            // Skipped when ignoreAccountSettings is true, leaving three items on the bar instead
            // of four.
            if (!ignoreAccountSettings)
            {
                AxiomButtonBarItem buttonItemAccount = new AxiomButtonBarItem();
                buttonItemAccount.Name = "Account Settings";
                buttonItemAccount.ItemImage = FBLimiter.Properties.Resources.AccountSettings_Normal;
                buttonItemAccount.ItemOverImage = FBLimiter.Properties.Resources.AccountSettings_Over;
                buttonItemAccount.ItemDisabledImage = FBLimiter.Properties.Resources.AccountSettings_Disabled;
                buttonItemAccount.MouseClick += buttonItemAccSettings_MouseClick;
                // Enter and leave both show AccConfigDescription, so the help text stays the same
                // after the pointer moves off.
                buttonItemAccount.MouseEnter += buttonItem_MouseEnter;
                buttonItemAccount.MouseLeave += buttonItem_MouseLeave;
                buttonBar.Items.Add(buttonItemAccount);
            }
            AxiomButtonBarItem buttonItemAbout = new AxiomButtonBarItem();
            buttonItemAbout.Name = "About FBLimiter";
            buttonItemAbout.ItemImage = FBLimiter.Properties.Resources.AboutNormal;
            buttonItemAbout.ItemOverImage = FBLimiter.Properties.Resources.AboutOver;
            buttonItemAbout.ItemDisabledImage = FBLimiter.Properties.Resources.AboutDisabled;
            buttonItemAbout.MouseClick += buttonItemAbout_MouseClick;
            buttonItemAbout.MouseEnter += buttonItemAbout_MouseEnter;
            // Shares the account item's leave handler, so moving off About leaves
            // AccConfigDescription in the help box, not the About text.
            buttonItemAbout.MouseLeave += buttonItem_MouseLeave;
            buttonBar.Items.Add(buttonItemAbout);
            // Must exist before Form1_Load calls RefreshOptions, which reads options through it.
            clientCommunicator = new ClientCommunicator();
            // The designer leaves AxiomVScroll null; linking it here ties the time grid to the
            // scroll bar shown beside it.
            axiomTimeSelector.AxiomVScroll = axiomVScroll;
            axiomVScroll.Visible = false;
        }
        #endregion

        #region Button Renderer Overrides
        private void buttonItem_MouseLeave(object sender, EventArgs e)
        {
            helpText.Text = Strings.AccConfigDescription;
        }

        private void buttonItem_MouseEnter(object sender, EventArgs e)
        {
            helpText.Text = Strings.AccConfigDescription;
        }

        private void buttonItemAbout_MouseEnter(object sender, EventArgs e)
        {
            helpText.Text = Strings.AboutFBLimiter;
        }

        private void buttonItemFB_MouseEnter(object sender, EventArgs e)
        {
            helpText.Text = Strings.FaceBook;
        }

        private void buttonItemYT_MouseEnter(object sender, EventArgs e)
        {
            helpText.Text = Strings.Youtube;
        }
        #endregion
        #region Button Click event Handlers
        /// <summary>
        /// Fires for moves over bare form area. It replaces the help with the stealth description
        /// unless buttonBar_MouseEnter has set the "Forbidden Actions" title. That title stays
        /// until a lock-button hover sets a different one, after which this handler applies again.
        /// </summary>
        private void Form1_MouseMove(object sender, MouseEventArgs e)
        {
            if (helpGroup.Text != "Forbidden Actions")
            {
                helpGroup.Text = "Stealth Mode Description";
                helpText.Text = "Normally if you enable locking using simple, total or time based locks, the sites would display information (such as 'Please wait for xx Minutes to use the service'), but using this feature, stealth mode will allow you to enable/disable the sites, without displaying any banners or anything.\r\nNote: Please be sure to have a shortcut icon to run your application if you enable stealth mode, otherwise you will not be able to disable the site.";
                lblNote.Visible = false;
            }
        }

        /// <summary>
        /// Shown modally with no owner; the using block disposes it when the dialog returns.
        /// </summary>
        private void buttonItemAccSettings_MouseClick(object sender, MouseEventArgs e)
        {
            using (AccountSettingsForm asf = new AccountSettingsForm())
                asf.ShowDialog();
        }
        private void buttonItemAbout_MouseClick(object sender, MouseEventArgs e)
        {
            using (formAbout af = new formAbout(Resources.fblimiter.ToBitmap()))
            {
                af.AppVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                af.AppCopyright = ((AssemblyCopyrightAttribute)Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0]).Copyright;
                af.ShowDialog(this);
            }
        }

        /// <summary>
        /// Returns at once when YouTube is already shown, avoiding a service round trip. Otherwise
        /// the tab image, title colour and position change, and `currentSite` is updated before
        /// RefreshOptions, which reads it.
        /// </summary>
        private void buttonItemYoutube_MouseClick(object sender, MouseEventArgs e)
        {
            if (currentSite == "youtube.com") return;
            //Do something if the button isn't selected
            using (WaitNotifier wo = new WaitNotifier(this))
            {
                siteTab.Image = Resources.YoutubeTab;
                siteTabTitle.BackColor = Color.FromArgb(216, 34, 38);
                siteTabTitle.Location = new Point(192, 37);
                currentSite = "youtube.com";
                // The cast holds because this handler is attached only to an AxiomButtonBarItem in
                // Initialize.
                AxiomButtonBarItem item = (AxiomButtonBarItem)sender;
                siteTitle = item.Name;
                RefreshOptions();
            }
        }

        /// <summary>
        /// Mirror of the YouTube handler. The colour (60,90,153) and location (197,37) restore the
        /// values siteTabTitle gets from the designer.
        /// </summary>
        private void buttonItemFacebook_MouseClick(object sender, MouseEventArgs e)
        {
            if (currentSite == "facebook.com") return;
            //Do something if the button isn't selected
            using (WaitNotifier wo = new WaitNotifier(this))
            {
                siteTab.Image = Resources.FacebookTab;
                siteTabTitle.BackColor = Color.FromArgb(60, 90, 153);
                siteTabTitle.Location = new Point(197, 37);
                currentSite = "facebook.com";
                AxiomButtonBarItem item = (AxiomButtonBarItem)sender;
                siteTitle = item.Name;
                RefreshOptions();
            }
        }
        #endregion
#region Section Button Click Event handlers
        /// <summary>
        /// Sets the title that Form1_MouseMove checks, so the bar's help text is not overwritten by
        /// the next move over the form.
        /// </summary>
        private void buttonBar_MouseEnter(object sender, EventArgs e)
        {
            helpGroup.Text = "Forbidden Actions";
            helpText.Text = Strings.MouseOverButtonBar;
        }

        /// <summary>
        /// Disables the bar for the whole operation so the site cannot change mid-edit; Cancel in
        /// the selection dialog re-enables it and changes nothing. The duration is read from the
        /// static TotalLockTimeSelectForm.blockedTime once the dialog returns.
        /// </summary>
        private void totalLock_Click(object sender, EventArgs e)
        {
            buttonBar.Enabled = false;
            TotalLockTimeSelectForm selForm = new TotalLockTimeSelectForm();
            if (selForm.ShowDialog() == DialogResult.Cancel)
            {
                buttonBar.Enabled = true;
                return;
            }
            using (WaitNotifier wo = new WaitNotifier(this))
            {
                SitePermissions sp = clientCommunicator.GetOptions();
                if (sp == null)
                {
                    AxiomMessageBox.ShowMessage(null, Strings.ServiceIsNotRunning, Strings.FatalError, MessageBoxButtons.OK, Resources.fblimiter);
                    Close();
                    buttonBar.Enabled = true;
                    return;
                }
                SitePermissionOptions permission = sp.GetPermissionForSite(currentSite, PermissionType.Total);
                permission.TotalLockRemainingTime = TotalLockTimeSelectForm.blockedTime;
                permission.ModificationTime = DateTime.Now;
                // Locked only for a positive remaining time, so a zero duration sends the total
                // entry as unlocked.
                permission.LockedState = permission.TotalLockRemainingTime > 0;
                if (!clientCommunicator.SendOptions(sp))
                {
                    AxiomMessageBox.ShowMessage(null, Strings.ServiceIsNotRunning, Strings.FatalError, MessageBoxButtons.OK, Resources.fblimiter);
                    Close();
                    return;
                }
                RefreshOptions(sp);
                buttonBar.Enabled = true;
            }
        }
        

        /// <summary>
        /// Toggle: the new state is the inverse of siteLock.Checked, which the last RefreshOptions
        /// set from the service. SimpleLockEnabled and LockedState both get that value.
        /// </summary>
        private void siteLock_Click(object sender, EventArgs e)
        {
            using (WaitNotifier wo = new WaitNotifier(this))
            {
                bool enabled = !siteLock.Checked;
                buttonBar.Enabled = false;
                SitePermissions sp = clientCommunicator.GetOptions();
                if (sp == null)
                {
                    AxiomMessageBox.ShowMessage(null, Strings.ServiceIsNotRunning, Strings.FatalError, MessageBoxButtons.OK, Resources.fblimiter);
                    Close();
                    return;
                }
                SitePermissionOptions permission = sp.GetPermissionForSite(currentSite, PermissionType.Simple);
                permission.SimpleLockEnabled = enabled;
                permission.LockedState = enabled;
                permission.ModificationTime = DateTime.Now;
                if (!clientCommunicator.SendOptions(sp))
                {
                    AxiomMessageBox.ShowMessage(null, Strings.ServiceIsNotRunning, Strings.FatalError, MessageBoxButtons.OK, Resources.fblimiter);
                    Close();
                    return;
                }
                RefreshOptions(sp);
                buttonBar.Enabled = true;
            }
        }

        /// <summary>
        /// Makes no service call. It swaps the lock buttons, help box and note for the time grid,
        /// scroll bar and OK/Cancel. The grid already holds `currentSite`'s chart from the last
        /// RefreshOptions. The bar is disabled so `currentSite` cannot change while the grid is
        /// being edited.
        /// </summary>
        private void timeLock_Click(object sender, EventArgs e)
        {
            //Show the time selector form
            timeLock.Visible = false;
            totalLock.Visible = false;
            siteLock.Visible = false;
            axiomTimeSelector.Visible = true;
            axiomVScroll.Visible = true;
            helpGroup.Visible = false;
            lblNote.Visible = false;
            buttonOk.Visible = true;
            buttonCancel.Visible = true;
            buttonBar.Enabled = false;
        }

        /// <summary>
        /// Each lock-button hover sets its own title and text and shows lblNote; only
        /// timeLock_Click hides the note again.
        /// </summary>
        private void timeLock_MouseEnter(object sender, EventArgs e)
        {
            helpGroup.Text = Strings.TimeLockTitle;
            helpText.Text = Strings.TimeLockDescription;
            lblNote.Visible = true;
        }

        private void siteLock_MouseEnter(object sender, EventArgs e)
        {
            helpGroup.Text = Strings.NormalLockTitle;
            helpText.Text = Strings.NormalLockDescription;
            lblNote.Visible = true;
        }

        private void totalLock_MouseEnter(object sender, EventArgs e)
        {
            helpGroup.Text = Strings.TotalLockTitle;
            helpText.Text = Strings.TotalLockDescription;
            lblNote.Visible = true;
        }
#endregion
#region WndProc
        /// <summary>
        /// The intercepted message returns without calling base.WndProc, so only the custom menu
        /// appears. With FormBorderStyle.None the client origin is the form's Location, so the
        /// subtraction gives client coordinates: a cursor at (900,500) with the form at (100,50)
        /// opens the menu at (800,450).
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            int msg = m.Msg;
            switch (msg)
            {
                case WMTaskbarRClick:

                    Point pos = Cursor.Position;
                    var x = pos.X - Location.X;
                    
                    pos = Cursor.Position;
                    var y = pos.Y - Location.Y;
                    Point point = new Point(x, y);
                    axiomContextMenuStrip1.TopLevel = true;
                    // Removing before adding keeps exactly one subscription, however many times
                    // the message arrives.
                    axiomContextMenuStrip1.MouseClick -= axiomContextMenuStrip1_Click;
                    axiomContextMenuStrip1.MouseClick += axiomContextMenuStrip1_Click;
                    axiomContextMenuStrip1.Show(this, point);
                    // Handled here, so the system menu does not open as well.
                    return;
            }

            base.WndProc(ref m);
        }
#endregion
        /// <summary>
        /// GetItemAt hit-tests the click point. A click that hits no item gives null, and the
        /// null-conditional Text then matches no case, so nothing happens.
        /// </summary>
        private void axiomContextMenuStrip1_Click(object sender, MouseEventArgs e)
        {
            AxiomContextMenuStrip acms = (AxiomContextMenuStrip)sender;
            var item = acms.GetItemAt(e.X, e.Y);
            switch (item?.Text)
            {
                case "Minimize":
                    {
                        WindowState = FormWindowState.Minimized;
                        Refresh();
                        break;
                    }
                case "Restore":
                    {
                        WindowState = FormWindowState.Normal;
                        Refresh();
                        break;
                    }
                case "Close":
                    {
                        // Application.Exit ends the whole message loop, not just this form.
                        Application.Exit();
                        break;
                    }
            }

        }
#region AxiomTimeSelector buttons related.


        /// <summary>
        /// The normal layout is restored first, so it is back in place on every path, including the
        /// error paths that close the form. The grid is then copied cell by cell into the Time
        /// entry's TimeChart.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            using (WaitNotifier wo = new WaitNotifier(this))
            {
                timeLock.Visible = true;
                totalLock.Visible = true;
                siteLock.Visible = true;
                axiomTimeSelector.Visible = false;
                axiomVScroll.Visible = false;
                helpGroup.Visible = true;
                buttonOk.Visible = false;
                buttonCancel.Visible = false;
                SitePermissions sp = clientCommunicator.GetOptions();
                if (sp == null)
                {
                    AxiomMessageBox.ShowMessage(null, Strings.ServiceIsNotRunning, Strings.FatalError, MessageBoxButtons.OK, Resources.fblimiter);
                    buttonBar.Enabled = true;
                    Close();
                    return;
                }
                SitePermissionOptions permission = sp.GetPermissionForSite(currentSite, PermissionType.Time);
                if (permission == null)
                {
                    //Some random error from the server, we shouldn't be here.
                    AxiomMessageBox.ShowMessage(null, Strings.ServiceIsNotRunning, Strings.FatalError, MessageBoxButtons.OK, Resources.fblimiter);
                    Close();
                    return;
                }
                // The returned array is indexed up to the same AxiomConstant bounds as the loops
                // below, so it must be at least that size.
                AxiomBool[,] tbArray = axiomTimeSelector.GetAllTimeBlockage();
                for (int i = 0; i < AxiomConstant.User_Work_Hours_Days_On_Week; i++)//7 days
                {
                    for (int j = 0; j < AxiomConstant.User_Work_Hours_Time_Blocks_On_Day; j++)//48 half hour slots per day.
                    {
                        permission.TimeChart[i, j] = tbArray[i, j] == AxiomBool.True;
                        permission.TimeChart[i, j] = tbArray[i, j] == AxiomBool.True;
                    }
                }
                permission.ModificationTime = DateTime.Now;
                // Computed from `sp` at the current moment, after the chart loop, so the sent
                // LockedState reflects whether the current half-hour is blocked.
                permission.LockedState = sp.GetTimeLockEnabled(currentSite, DateTime.Now);
                //Send the options to the service.
                if (!clientCommunicator.SendOptions(sp))
                {
                    AxiomMessageBox.ShowMessage(null, Strings.ServiceIsNotRunning, Strings.FatalError, MessageBoxButtons.OK, Resources.fblimiter);
                    Close();
                    return;
                }
                // The bar is re-enabled before RefreshOptions redraws from the same `sp`, so no
                // second GetOptions call is made.
                buttonBar.Enabled = true;
                RefreshOptions(sp);
            }
        }


        /// <summary>
        /// Restores the same layout as buttonOk_Click and re-enables the bar without contacting the
        /// service; the grid contents are not reloaded here.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            timeLock.Visible = true;
            totalLock.Visible = true;
            siteLock.Visible = true;
            axiomTimeSelector.Visible = false;
            axiomVScroll.Visible = false;
            helpGroup.Visible = true;
            buttonOk.Visible = false;
            buttonCancel.Visible = false;
            buttonBar.Enabled = true;
        }
#endregion

        /// <summary>
        /// The first refresh runs on the UI thread during load; later refreshes come from the
        /// background loop.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            RefreshOptions();
            Thread thread = new Thread(StateRefresh);
            // A background thread does not keep the process alive once the form closes.
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Sleeps 600000 ms per pass. Invoke runs RefreshOptions on the UI thread, because it
        /// touches controls.
        /// </summary>
        private void StateRefresh()
        {
            while (true)
            {
                Thread.Sleep(10 * 60 * 1000); //10 minutes.
                Invoke(new MethodInvoker(() => RefreshOptions()));
            }
        }

        /// <summary>
        /// Callers that have just sent `sp` pass it in to skip a second GetOptions. With no
        /// argument the options are fetched here, and a null result closes the form.
        /// </summary>
        private void RefreshOptions(SitePermissions perms = null)
        {
            if (perms == null)
            {
                perms = clientCommunicator.GetOptions();
                if (perms == null)
                {
                    AxiomMessageBox.ShowMessage(null, Strings.ServiceIsNotRunning, Strings.FatalError, MessageBoxButtons.OK, Resources.fblimiter);
                    Close();
                    return;
                }
            }
            siteLock.Checked = perms.GetLockState(currentSite, PermissionType.Simple);
            totalLock.Checked = perms.GetLockState(currentSite, PermissionType.Total);
            // An active total lock disables its own button, so it cannot be reset from here until
            // the service reports it unlocked.
            totalLock.Enabled = !totalLock.Checked;
            timeLock.Checked = perms.GetLockState(currentSite, PermissionType.Time);
            // The Time entry's bool chart is converted to AxiomBool cells for the grid; a true
            // cell becomes AxiomBool.True.
            SitePermissionOptions spo = perms.GetPermissionForSite(currentSite, PermissionType.Time);
            AxiomBool[,] chart = new AxiomBool[AxiomConstant.User_Work_Hours_Days_On_Week, AxiomConstant.User_Work_Hours_Time_Blocks_On_Day];
            for (int i = 0; i < AxiomConstant.User_Work_Hours_Days_On_Week; i++)
            {
                for (int j = 0; j < AxiomConstant.User_Work_Hours_Time_Blocks_On_Day; j++)
                {
                    chart[i, j] = spo.TimeChart[i, j] ? AxiomBool.True : AxiomBool.False;
                }
            }
            axiomTimeSelector.SetAllTimeBlockage(chart);
            axiomTimeSelector.Refresh();
            // The minutes shown are the larger remaining total-lock time across both sites,
            // whichever is selected, divided by 60. For example, 1800 and 5400 give 90.00. Null
            // entries are skipped, and starting at 0 keeps the result from going below zero.
            SitePermissionOptions totalLockPermission = perms.GetPermissionForSite("youtube.com", PermissionType.Total);
            float totalMinutes = 0.0f;
            if (totalLockPermission != null)
            {
                if (totalMinutes < (float)totalLockPermission.TotalLockRemainingTime / 60.0d)
                {
                    totalMinutes = ((float)totalLockPermission.TotalLockRemainingTime / 60.0f);
                }
            }
            totalLockPermission = perms.GetPermissionForSite("facebook.com", PermissionType.Total);
            if (totalLockPermission != null)
            {
                if (totalMinutes < (float)totalLockPermission.TotalLockRemainingTime / 60.0d)
                {
                    totalMinutes = ((float)totalLockPermission.TotalLockRemainingTime / 60.0f);
                }
            }
            // Precedence is total, then time, then site lock; with none checked the title is
            // cleared.
            if (totalLock.Checked)
                siteTabTitle.Text = string.Format("Total Lock: {0}", totalMinutes.ToString("F2"));
            else if (timeLock.Checked)
                siteTabTitle.Text = "Time Lock";
            else if (siteLock.Checked)
                siteTabTitle.Text = "Site Lock";
            else
                siteTabTitle.Text = "";
            // Queues a repaint of the whole form so the updated button states and title are drawn.
            Invalidate();
        }
    }
}
