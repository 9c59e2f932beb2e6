/*
 * Coordinates the blocking screens of the main window for the selected category, Facebook or
 * Youtube. It listens to the category, blocker, time-lock and duration panels, edits that
 * category's permission record, and saves it through MainServiceController. Its shared state is
 * the current user, the current category and that category's permission object: OK handlers write
 * into the object and save, while Cancel handlers leave it untouched and return to the blocker
 * step. Initialize must run before Start or any event, because it loads the user and permission
 * and wires every handler. The time, duration and total lock paths only proceed once
 * MainController.CheckActivation returns true.
 */
#pragma warning disable
using FBLimiter.Controls;
using FBLimiter.Forms;
using FBLimiterShared.Controllers;
using FBLimiterShared.Controllers.Service;
using FBLimiterShared.Helpers;
using FBLimiterShared.Models;
using FBLimiterShared.Models.Permission;
using FBLimiterShared.Permissions;
using FBLimiterShared.XmlSerialize;
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace FBLimiter.Controllers
{
    public class BlockerController
    {
        /// <summary>
        /// Created on the first read of Instance and reused for every later read.
        /// </summary>
        private static BlockerController instance;
        public static BlockerController Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new BlockerController();
                }
                return instance;
            }
        }

        private CategoryControl categoryViewer;
        private BlockerControl blockerViewer;
        private TimeLockControl timeLockViewer;
        private DurationControl durationLockViewer;
        /// <summary>
        /// Passed to the category panel on every refresh. The constructor sets it to true until
        /// Initialize overwrites it.
        /// </summary>
        private bool applicationActivated;

        /// <summary>
        /// The step last passed to MainForm.SetActiveStep. Handlers assign it just before calling
        /// SetActiveStep.
        /// </summary>
        private BlockerStep step;

        /// <summary>
        /// Call once before Start. A second call would subscribe each handler again, so every click
        /// would run its handler twice.
        /// </summary>
        public void Initialize(CategoryControl categoryViewer, BlockerControl blockerViewer, TimeLockControl timeLockViewer, DurationControl durationLockViewer, bool applicationActivated)
        {
            this.user = MainServiceController.Instance.GetCurrentUser();
            // currentCategory is already Facebook from its initializer and the constructor, so the
            // first permission loaded is the Facebook one.
            this.currentPermission = user.FindCategoryPermission(currentCategory);

            this.applicationActivated = applicationActivated;
            this.categoryViewer = categoryViewer;
            this.blockerViewer = blockerViewer;
            this.timeLockViewer = timeLockViewer;
            this.durationLockViewer = durationLockViewer;

            // The panels only raise events; all changes to permissions and steps happen in the
            // handlers below.
            this.categoryViewer.AboutClick += new EventHandler(categoryViewer_AboutClick);
            this.categoryViewer.PurchaseClick += new EventHandler(categoryViewer_PurchaseClick);
            this.categoryViewer.FacebookClick += new EventHandler(categoryViewer_FacebookClick);
            this.categoryViewer.YoutubeClick += new EventHandler(categoryViewer_YoutubeClick);
            this.categoryViewer.ChangeAdminSettingsClick += new EventHandler(categoryViewer_ChangeAdminSettingsClick);

            this.blockerViewer.NormalLockClick += new NormalLockEventHandler(blockerViewer_NormalLockClick);
            this.blockerViewer.TimeLockClick += new EventHandler(blockerViewer_TimeLockClick);
            this.blockerViewer.DurationLockClick += new EventHandler(blockerViewer_DurationLockClick);
            this.blockerViewer.TotalLockClick += new EventHandler(blockerViewer_TotalLockClick);

            this.timeLockViewer.OKClick += new EventHandler(timeLockViewer_OKClick);
            this.timeLockViewer.CancelClick += new EventHandler(timeLockViewer_CancelClick);

            this.durationLockViewer.OKClick += new EventHandler(durationLockViewer_OKClick);
            this.durationLockViewer.CancelClick += new EventHandler(durationLockViewer_CancelClick);
        }
        

        /// <summary>
        /// Nothing is written back. The blocker panel is refreshed from currentPermission before it
        /// becomes the active step, so it shows the stored values.
        /// </summary>
        void durationLockViewer_CancelClick(object sender, EventArgs e)
        {
            step = BlockerStep.Blocker;
            blockerViewer.ControlInitialize(currentPermission, PermissionController.Instance.TotalLockPermissions);
            MainController.Instance.MainForm.SetActiveStep(step);
        }

        void durationLockViewer_OKClick(object sender, EventArgs e)
        {
            // The value is in minutes: the slider value times 60, so a slider at 2 stores 120.
            currentPermission.DurationPermissions.DailyAllowedUsage = durationLockViewer.DailyAllowedUsage;
            // A zero allowance, with the slider at 0, also clears the time already spent for the
            // day.
            if(currentPermission.DurationPermissions.DailyAllowedUsage == 0)
            {
                currentPermission.DurationPermissions.DailySpent = 0;
            }
            MainServiceController.Instance.UpdatePermissions(user, false);
            step = BlockerStep.Blocker;
            blockerViewer.ControlInitialize(currentPermission, PermissionController.Instance.TotalLockPermissions);
            MainController.Instance.MainForm.SetActiveStep(step);
        }

        void timeLockViewer_CancelClick(object sender, EventArgs e)
        {
            step = BlockerStep.Blocker;
            blockerViewer.ControlInitialize(currentPermission, PermissionController.Instance.TotalLockPermissions);
            MainController.Instance.MainForm.SetActiveStep(step);
        }

        void timeLockViewer_OKClick(object sender, EventArgs e)
        {
            // Copies the edited grid for each day and each time block: AxiomBool.True becomes 1
            // and any other value 0. Both grids must be at least as large as the two loop
            // constants.
            for (int i = 0; i < DorneBex.AxiomConstant.User_Work_Hours_Days_On_Week; i++)
            {
                for (int j = 0; j < DorneBex.AxiomConstant.User_Work_Hours_Time_Blocks_On_Day; j++)
                {
                    currentPermission.TimeLockPermissions.TimeSettings[i][j] = timeLockViewer.TimeLockSettings[i][j] == DorneBex.AxiomBool.True ? (byte)1 : (byte)0;
                }
            }
            MainServiceController.Instance.UpdatePermissions(user, false);
            step = BlockerStep.Blocker;
            blockerViewer.ControlInitialize(currentPermission, PermissionController.Instance.TotalLockPermissions);
            MainController.Instance.MainForm.SetActiveStep(step);
        }

        /// <summary>
        /// Total lock is set in a modal dialog rather than as a step. The blocker panel is
        /// refreshed after the dialog closes, whether or not it was accepted.
        /// </summary>
        void blockerViewer_TotalLockClick(object sender, EventArgs e)
        {
            bool activated = MainController.Instance.CheckActivation();
            if (activated)
            {
                TotalLockForm form = new TotalLockForm();
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // Reloads the stored state before editing, so the change is applied to fresh
                    // data and then written out by Save.
                    MainServiceController.Instance.Load();
                    // The total lock entry is looked up by casting the permission's CategoryID to
                    // CategoryType. Duration, initial time and time left all start at
                    // form.BlockedTime.
                    PermissionTotalLock totalLock = PermissionController.Instance.TotalLockPermissions.FindTotalLock((CategoryType)currentPermission.CategoryID);
                    totalLock.TotalLockDuration = form.BlockedTime;
                    totalLock.TotalLockInitialTime = (long)form.BlockedTime;
                    totalLock.TotalLockTimeLeft = (long)form.BlockedTime;
                    MainServiceController.Instance.Save();
                }
                blockerViewer.ControlInitialize(currentPermission, PermissionController.Instance.TotalLockPermissions);
            }
        }

        void blockerViewer_DurationLockClick(object sender, EventArgs e)
        {
            bool activated = MainController.Instance.CheckActivation();
            if (activated)
            {
                // The step is switched first, and then the panel loads its slider and usage text
                // from currentPermission.
                step = BlockerStep.DurationLock;
                MainController.Instance.MainForm.SetActiveStep(step);
                this.durationLockViewer.ControlInitialize(currentPermission);
            }
        }

        void blockerViewer_TimeLockClick(object sender, EventArgs e)
        {
            bool activated = MainController.Instance.CheckActivation();
            if (activated)
            {
                step = BlockerStep.TimeLock;
                MainController.Instance.MainForm.SetActiveStep(step);
                // The time-lock panel loads its grid from currentPermission after becoming the
                // active step.
                this.timeLockViewer.ControlInitialize(currentPermission);
            }
        }

        /// <summary>
        /// e carries the new locked state. Unlike the other locks, it needs no activation check and
        /// is saved immediately.
        /// </summary>
        void blockerViewer_NormalLockClick(object sender, Boolean e)
        {
            currentPermission.NormalLockPermissions.Locked = e;
            MainServiceController.Instance.UpdatePermissions(user,false);
        }

        void categoryViewer_ChangeAdminSettingsClick(object sender, EventArgs e)
        {
            // The dialog starts with the current password and secret question. Nothing changes
            // unless it returns OK.
            ChangeAdminSettingsForm form = new ChangeAdminSettingsForm(MainServiceController.Instance.AdminPassword,MainServiceController.Instance.AdminSecretQuestion);
            if (form.ShowDialog() == DialogResult.OK)
            {
                MainServiceController.Instance.ChangeAdminSettings(form.NewPassword, form.SecretQuestion, form.SecretAnswer);
            }
        }

        private void categoryViewer_YoutubeClick(object sender, EventArgs e)
        {
            // The user and permission are reloaded only when switching away from Facebook. If
            // Youtube is already selected, the existing permission is kept, but the panels are
            // still refreshed and the step reset to Blocker.
            if(currentCategory == CategoryType.Facebook)
            {
                currentCategory = CategoryType.Youtube;
                // The user is fetched again so the permission comes from the current user record.
                user = MainServiceController.Instance.GetCurrentUser();
                currentPermission = user.FindCategoryPermission(currentCategory);
            }
            SetTitle();
            categoryViewer.ControlInitialize(applicationActivated, currentCategory);
            blockerViewer.ControlInitialize(currentPermission,PermissionController.Instance.TotalLockPermissions);
            step = BlockerStep.Blocker;
            MainController.Instance.MainForm.SetActiveStep(step);
        }

        private void categoryViewer_FacebookClick(object sender, EventArgs e)
        {
            // Mirror of the Youtube handler: it reloads only when switching from Youtube.
            if(currentCategory == CategoryType.Youtube)
            {
                currentCategory = CategoryType.Facebook;
                user = MainServiceController.Instance.GetCurrentUser();
                currentPermission = user.FindCategoryPermission(currentCategory);
            }
            SetTitle();
            categoryViewer.ControlInitialize(applicationActivated, currentCategory);
            blockerViewer.ControlInitialize(currentPermission, PermissionController.Instance.TotalLockPermissions);
            step = BlockerStep.Blocker;
            MainController.Instance.MainForm.SetActiveStep(step);
        }

        private void categoryViewer_PurchaseClick(object sender, EventArgs e)
        {
            try
            {
                // Opens the purchase address with the system's default handler.
                Process.Start(Messages.AboutTexts.BuyNowUrl());
            }
            catch (Exception ex)
            {
                // Any failure is logged and reported in a message box. The box's owner is the
                // sender when it is a Control, otherwise null.
                Logger.LogException(ex);
                DorneBex.AxiomMessageBoxEx.ShowMessage(sender as Control, Messages.AboutTexts.SomethingWentWrong(), Messages.AboutTexts.ApplicationName(), MessageBoxButtons.OK);
            }
        }

        private void categoryViewer_AboutClick(object sender, EventArgs e)
        {
            AboutForm form = new AboutForm();
            form.ShowDialog();
        }

        /// <summary>
        /// Changed only by the Facebook and Youtube handlers.
        /// </summary>
        private CategoryType currentCategory = CategoryType.Facebook;
        public CategoryType CurrentCategory
        {
            get { return currentCategory; }
        }

        /// <summary>
        /// The title is the product name followed by the category, for example "&lt;product&gt; -
        /// Youtube". Any other category leaves the title unchanged.
        /// </summary>
        private void SetTitle()
        {
            if (currentCategory == CategoryType.Facebook)
            {
                MainController.Instance.MainForm.SetTitle(string.Format("{0} - {1}", Messages.AboutTexts.ProductName(), "Facebook"));
            }
            else if (currentCategory == CategoryType.Youtube)
            {
                MainController.Instance.MainForm.SetTitle(string.Format("{0} - {1}", Messages.AboutTexts.ProductName(), "Youtube"));
            }
        }

        /// <summary>
        /// The permission record for currentCategory. Handlers change it in place and then save the
        /// user.
        /// </summary>
        private CategoryPermission currentPermission;
        public CategoryPermission CategoryPermission
        {
            get
            {
                return currentPermission;
            }
        }

        private UserPermission user;

        /// <summary>
        /// Shows the initial screen. It relies on the panels and currentPermission that Initialize
        /// sets.
        /// </summary>
        public void Start()
        {
            this.categoryViewer.ControlInitialize(applicationActivated, currentCategory);
            SetTitle();
            blockerViewer.ControlInitialize(currentPermission, PermissionController.Instance.TotalLockPermissions);
        }

        /// <summary>
        /// Defaults to activated and Facebook until Initialize replaces the activation flag.
        /// </summary>
        public BlockerController()
        {
            this.applicationActivated = true;
            this.currentCategory = CategoryType.Facebook;
        }
    }
}
