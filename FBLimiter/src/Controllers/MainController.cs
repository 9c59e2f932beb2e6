/*
 * Runs the desktop application's start-up and licensing flow from one lazily created instance.
 * Start takes a named mutex to refuse a second copy, shows a splash form, and makes sure a helper
 * process is running, launching one elevated if it is not. It then checks for updates, builds
 * MainForm, and lets the user in through either first-time admin registration or a password login
 * before running the message loop. ValidateActivation fills mActivationState and
 * mProVersionActivated, CheckActivation reads them and reacts to expiry states, and
 * form_ActivateClick saves a successful key and rebuilds the views.
 */
using System;
using System.Windows.Forms;
using DorneBex;
using FBLimiter.Forms;
using FBLimiterShared.Controllers;
using System.Threading;
using Axiom.Helpers;
using FBLimiterShared.Helpers;
using SoltaLor.SharedNet20;
using SoltaLor.SharedNet20.Forms;
using System.Runtime.CompilerServices;
using SoltaLor.Updater;
using System.Diagnostics;
using System.Reflection;

namespace FBLimiter.Controllers
{
    public class MainController
    {
        private const string Application_SM = "ACProtector";

        /// <summary>
        /// Created on the first read of Instance. The getter does no locking, so creation relies on
        /// the first access coming from a single thread.
        /// </summary>
        static MainController mInstance;
        SplashForm mSplash;
        LoginForm mLoginForm;
        MainForm mMainForm;
        /// <summary>
        /// Held for the whole run, so that AlreadyOpen in another process sees the name as taken.
        /// Start keeps it reachable with GC.KeepAlive until Application.Run returns.
        /// </summary>
        Mutex mMutex;
        /// <summary>
        /// Set only by ValidateActivation, and true only for a Valid status. It is passed to
        /// BlockerController.Initialize each time the views are rebuilt.
        /// </summary>
        bool mProVersionActivated;
        /// <summary>
        /// Stays null until ValidateActivation runs, which is why ShowGoProButtons checks it for
        /// null before reading status.
        /// </summary>
        SoltaLor.MelneNor.ActivationState mActivationState;

        /// <summary>
        /// Becomes true once CheckActivation has validated, so later calls skip the trial prompt
        /// and the server check. form_ActivateClick clears it so the next CheckActivation validates
        /// again.
        /// </summary>
        bool mAktivationChecked;
        /// <summary>
        /// Return value of CheckActivation. It is cleared at the start of each pass that validates
        /// and set to true only for the Valid, NotRegisteredYet and NotActivated states.
        /// </summary>
        bool mCheckedAktivationCancelled;

        public static MainController Instance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (mInstance == null)
                    mInstance = new MainController();
                return mInstance;
            }
        }

        /// <summary>
        /// Registered in Start for exceptions thrown on the UI thread, which it passes to
        /// formExceptionHandler.ShowException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnThreadException(object sender, ThreadExceptionEventArgs e)
        {            
            formExceptionHandler.ShowException(e.Exception);
        }

        public MainForm MainForm
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mMainForm; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { mMainForm = value; }
        }

        /// <summary>
        /// Asks for initial ownership of a named mutex. createdNew comes back false when another
        /// process already created a mutex with that name, and in that case this returns true. The
        /// mutex is kept in mMutex in both cases.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool AlreadyOpen()
        {
            bool createdNew;
            mMutex = new Mutex(true, MemoryPatching.MemoryPatcher.DecryptString(8448), out createdNew);

            return !createdNew;
        }

        /// <summary>
        /// Matches on a substring of ProcessName, so the name "abc" also matches "abcd", and an
        /// empty name matches any running process.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ProcessRunning(string name)
        {
            foreach (Process process in Process.GetProcesses())
            {
                if (process.ProcessName.Contains(name))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Starts the program and blocks until it exits, reporting success only for exit code 0.
        /// With admin set it goes through the shell with a Verb; otherwise it runs without a window
        /// and with output redirected. Any exception, such as a missing file, gives false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool RunProcess(string fileName, string arguments, bool admin)
        {
            Process process = null;
            try
            {
                ProcessStartInfo info = new ProcessStartInfo(fileName, arguments);
                if (admin == true)
                {
                    info.UseShellExecute = true;
                    info.Verb = MemoryPatching.MemoryPatcher.DecryptString(8470);
                }
                else
                {
                    info.CreateNoWindow = true;
                    info.RedirectStandardOutput = true;
                    info.UseShellExecute = false;
                }

                // Process.Start can return null when the shell hands the request to an existing
                // process. WaitForExit then throws, and the catch returns false.
                process = Process.Start(info);
                process.WaitForExit();

                if (process.ExitCode == 0)
                    return true;
                else
                    return false;
            }
            catch
            {
                return false;
            }
            finally
            {
                // Runs on every path, including after an exception, so the process handle is
                // always released.
                if (process != null)
                {
                    process.Close();
                    process.Dispose();
                    process = null;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Start()
        {
            ColorStyleManager.DefaultStyle = ColorStyles.OfficeBlue;
            // Returns before any handler or form is created when another instance owns the mutex.
            if (AlreadyOpen())
            {
                AxiomMessageBox.ShowMessage(null, Messages.AboutTexts.AlreadyRunningMessage(), Messages.AboutTexts.WarningTitle(), MessageBoxButtons.OK, AxiomMessageBoxIcon.Warning);
                return;
            }

            // Registered after the single-instance check and before the splash form, so UI-thread
            // exceptions from here on are shown through OnThreadException.
            Application.ThreadException += new ThreadExceptionEventHandler(OnThreadException);            

            try
            {
                mSplash = new SplashForm();
                mSplash.Show();

                // Short-circuits: the helper is launched only if no process name contains the
                // first string. If the elevated launch fails or exits non-zero, Start shows a
                // warning and returns without creating MainForm.
                if (!ProcessRunning(MemoryPatching.MemoryPatcher.DecryptString(8484)) && !RunProcess(MemoryPatching.MemoryPatcher.DecryptString(8510), MemoryPatching.MemoryPatcher.DecryptString(8544), true))
                {
                    AxiomMessageBox.ShowMessage(null, Messages.AboutTexts.ServiceStartFailedMessage(), Messages.AboutTexts.ErrorTitle(), MessageBoxButtons.OK, AxiomMessageBoxIcon.Warning);
                    return;
                }

                // Lets the splash form paint before the blocking update check starts.
                Application.DoEvents();

                mSplash.LoadingText = MemoryPatching.MemoryPatcher.DecryptString(8566);
                using (WaitNotifier notifier = new WaitNotifier(null))
                {
                    SoltaLor.Updater.Updater.CheckForUpdates();

                    // MainForm is built before login so that PrePaint can run while the
                    // WaitNotifier is active. Its Load event fires only later, inside
                    // Application.Run.
                    mMainForm = new MainForm();
                    mMainForm.PrePaint();
                }
                mSplash.LoadingText = MemoryPatching.MemoryPatcher.DecryptString(8616);
                mSplash.Close();

                // Only a true value here leads on to Application.Run. Otherwise Start returns
                // without showing MainForm.
                bool loginResult = false;
                // When no admin is registered yet, RegisterForm is shown. An OK result with a
                // successful RegisterAdmin, or an Ignore result without registering, lets the user
                // in; any other result, or a failed registration, stops here.
                if(!MainServiceController.Instance.AdminRegistered())
                {
                    RegisterForm form = new RegisterForm();
                    DialogResult registerDialogResult = form.ShowDialog();
                    if(registerDialogResult == DialogResult.OK)
                    {
                        if (MainServiceController.Instance.RegisterAdmin(form.Password, form.SecretQuestion, form.SecretAnswer))
                        {
                            loginResult = true;
                        }
                        else
                        {
                            AxiomMessageBox.ShowMessage(null, Messages.AboutTexts.RegisterAdminFailedMessage(), Messages.AboutTexts.ErrorTitle(), MessageBoxButtons.OK, AxiomMessageBoxIcon.Warning);
                            loginResult = false;
                        }
                    }
                    else if(registerDialogResult == DialogResult.Ignore)
                    {
                        loginResult = true;
                    }
                    else
                    {
                        loginResult = false;
                    }
                }
                else
                {
                    // With an admin registered, password checks are handled by OnLoginRequired and
                    // password recovery by OnForgetPasswordClick. Only an OK dialog result lets
                    // the user in.
                    mLoginForm = new LoginForm();
                    mLoginForm.LoginRequired += new LoginRequiredHandler(OnLoginRequired);
                    mLoginForm.ForgetPasswordClick += new EventHandler(OnForgetPasswordClick);
                    DialogResult loginDialogResult = mLoginForm.ShowDialog();
                    if(loginDialogResult == DialogResult.OK)
                    {
                        loginResult = true;
                    }
                    else
                    {
                        loginResult = false;
                    }
                }

                if(loginResult == true)
                {
                    // Attached just before Run, so BlockerController is set up only once the form
                    // has actually loaded.
                    mMainForm.Load += new EventHandler(OnMainFormLoad);

                    Application.Run(mMainForm);
                    // Keeps mMutex reachable until the message loop ends, so garbage collection
                    // cannot release the single-instance lock early.
                    GC.KeepAlive(mMutex);
                }
            }
            catch (System.Exception x)
            {
                formExceptionHandler.ShowException(x);
            }
        }

        /// <summary>
        /// Wires the Pro button, then initialises and starts BlockerController with the four
        /// viewers. It passes whatever mProVersionActivated holds at this point, which is false if
        /// ValidateActivation has not run.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnMainFormLoad(object sender, EventArgs e)
        {
            mMainForm.CategoryViewer.ActivateProClick += new EventHandler(OnActivateProClick);
            BlockerController.Instance.Initialize(mMainForm.CategoryViewer, mMainForm.BlockerViewer, mMainForm.TimeLockViewer, mMainForm.DurationLockViewer, mProVersionActivated);
            BlockerController.Instance.Start();
        }

        /// <summary>
        /// Opens ActivationForm modally over MainForm with the hardware ID. Submitted keys go to
        /// form_ActivateClick and contact requests go to form_ActivationProblemContact.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnActivateProClick(object sender, EventArgs e)
        {
            ActivationForm form = new ActivationForm(SoltaLor.MelneNor.ActivationManager.HardwareID);
            form.ActivateClick += new ActivateClickHandler(form_ActivateClick);
            form.ActivationProblemContact += new EventHandler(form_ActivationProblemContact);
            form.ShowDialog(MainController.Instance.MainForm);
        }

        /// <summary>
        /// Hands the composed support link to Process.Start. If that throws, the error is logged
        /// and a warning is shown instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void form_ActivationProblemContact(object sender, EventArgs e)
        {
            try
            {
                Process.Start(GetMailLink(string.Empty));
            }
            catch (Exception x)
            {
                Logger.LogException(x);
                AxiomMessageBox.ShowMessage(MainForm, Messages.AboutTexts.MailClientFailedMessage(), Messages.AboutTexts.WarningTitle() ,MessageBoxButtons.OK, AxiomMessageBoxIcon.Warning);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        string GetMailLink(string errorMessage)
        {
            string body = Messages.AboutTexts.SupportMailBody();
            body = string.Format(body, Assembly.GetExecutingAssembly().GetName().Version.ToString(), SoltaLor.MelneNor.ActivationManager.HardwareID, errorMessage);
            return string.Format(MemoryPatching.MemoryPatcher.DecryptString(8658), Messages.AboutTexts.SupportEmail(), body);
        }

        /// <summary>
        /// The return value tells ActivationForm whether activation succeeded. A null result shows
        /// a server error with a support link that carries the key, a status other than Valid shows
        /// an invalid-key message, and Valid is saved. The WaitNotifier is disposed in finally on
        /// every path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool form_ActivateClick(object sender, string key)
        {
            WaitNotifier waitNotifier = new WaitNotifier(sender as Form);
            try
            {
                // activate
                SoltaLor.MelneNor.ActivationState result = Helpers.FBLimiterActivator.Instance.Activate(key);
               
                if (result == null)
                {
                    AxiomMessageBoxEx.ShowMessage(sender as Form, Messages.AboutTexts.ActivationServerErrorMessage(), Messages.AboutTexts.ActivationTitle(), Messages.AboutTexts.SupportEmail(), GetMailLink(key), MessageBoxButtons.OK);
                    return false;
                }

                if (result.status != SoltaLor.MelneNor.ActivationStateEnum.Valid)
                {
                    AxiomMessageBox.ShowMessage(sender as Form, Messages.AboutTexts.ActivationInvalidMessage(), Messages.AboutTexts.ActivationTitle(), MessageBoxButtons.OK);
                    return false;
                }

                // Clearing the flag makes the next CheckActivation validate against the activator
                // again instead of reusing the cached state.
                mAktivationChecked = false;
                OptionsPersistence.OptionsManager.Instance.Options.ProVersionActivated = true;
                OptionsPersistence.OptionsManager.Instance.Save();

                // Rebuilds BlockerController and both viewers so the activation shows up without
                // restarting the application.
                BlockerController.Instance.Initialize(MainForm.CategoryViewer, MainForm.BlockerViewer, MainForm.TimeLockViewer, MainForm.DurationLockViewer, mProVersionActivated);
                MainForm.CategoryViewer.ControlInitialize(true, BlockerController.Instance.CurrentCategory);
                MainForm.BlockerViewer.ControlInitialize(BlockerController.Instance.CategoryPermission, PermissionController.Instance.TotalLockPermissions);

                return true;
            }
            finally
            {
                waitNotifier.Dispose();
            }            
        }

        /// <summary>
        /// Fetches the secret question from the service and shows ForgotPasswordForm owned by the
        /// login form. OnCheckSecretAnswer judges the answer, and an OK result closes mLoginForm.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnForgetPasswordClick(object sender, EventArgs e)
        {
            ForgotPasswordForm form;
            using (WaitNotifier notifier = new WaitNotifier(sender as Form))
            {
                form = new ForgotPasswordForm(MainServiceController.Instance.GetSecretQuestion());
                form.CheckSecretAnswer += new CheckSecretAnswerHandler(OnCheckSecretAnswer);

                if(form.ShowDialog(sender as Form) == DialogResult.OK)
                {
                    mLoginForm.Close();
                }
            }
        }

        /// <summary>
        /// Returns true and an information message when ResetAdminPassword accepts the answer, and
        /// false with a wrong-answer message otherwise.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool OnCheckSecretAnswer(object sender, SecretQuestion question, string answer)
        {
            if(MainServiceController.Instance.ResetAdminPassword(answer))
            {
                AxiomMessageBox.ShowMessage(sender as Form, Messages.AboutTexts.PasswordResetMessage(), Messages.AboutTexts.LoginTitle(), MessageBoxButtons.OK, AxiomMessageBoxIcon.Information);
                return true;
            }
            else
            {
                AxiomMessageBox.ShowMessage(sender as Form, Messages.AboutTexts.WrongSecretAnswerMessage(), Messages.AboutTexts.LoginTitle(), MessageBoxButtons.OK, AxiomMessageBoxIcon.Information);
                return false;
            }
        }

        /// <summary>
        /// Sends the password together with the hardware ID to the service. A rejection shows a
        /// message and returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool OnLoginRequired(object sender, string passwd)
        {
            if (MainServiceController.Instance.LoginAdministrator(SoltaLor.MelneNor.ActivationManager.HardwareID, passwd) == false)
            {
                AxiomMessageBox.ShowMessage(sender as Form, Messages.AboutTexts.WrongPasswordMessage(), Messages.AboutTexts.LoginTitle(), MessageBoxButtons.OK, AxiomMessageBoxIcon.Information);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns false when the saved ProVersionActivated flag is set or the loaded state is
        /// Valid. Otherwise it returns true, including when no validation has run yet and
        /// mActivationState is null.
        /// </summary>
        public bool ShowGoProButtons
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (OptionsPersistence.OptionsManager.Instance.Options.ProVersionActivated == true)
                    return false;

                if (mActivationState != null)
                {
                    if (mActivationState.status == SoltaLor.MelneNor.ActivationStateEnum.Valid)
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        public SoltaLor.MelneNor.ActivationState ActivationState
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mActivationState; }
        }

        /// <summary>
        /// Has three routes. If the trial was never offered, the user is asked: Yes validates,
        /// marks the trial as activated and asked, and saves, while No validates nothing and
        /// returns false. If the trial was offered before, it validates directly. If
        /// mAktivationChecked is already set, it reuses the cached state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CheckActivation()
        {
            bool validated = false;

            if (mAktivationChecked == false)
            {
                mCheckedAktivationCancelled = false;

                if (!OptionsPersistence.OptionsManager.Instance.Options.TrialPeriodStartAsked)
                {
                    if (AxiomMessageBox.ShowMessage(MainForm
                       , Messages.AboutTexts.StartTrialQuestion()
                        , MemoryPatching.MemoryPatcher.DecryptString(8782)
                        , MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        ValidateActivation();
                        
                        validated = true;

                        mAktivationChecked = true;
                        OptionsPersistence.OptionsManager.Instance.Options.TrialPeriodActivated = true;
                        OptionsPersistence.OptionsManager.Instance.Options.TrialPeriodStartAsked = true;
                        OptionsPersistence.OptionsManager.Instance.Save();
                    }
                }
                else
                {
                    ValidateActivation();

                    validated = true;

                    mAktivationChecked = true;
                }
            }
            else
            {
                validated = true;
            }

            if (validated == true)
            {
                // Reads the state that ValidateActivation stored, so this runs only after at least
                // one validation.
                switch (Instance.ActivationState.status)
                {
                    case SoltaLor.MelneNor.ActivationStateEnum.ExpiredTrialPeriod:
                        AxiomMessageBox.ShowMessage(MainForm
                         , Messages.AboutTexts.TrialExpiredMessage()
                         , MemoryPatching.MemoryPatcher.DecryptString(8814)
                         , MessageBoxButtons.OK);

                        if (mAktivationChecked == false)
                        {
                            MainServiceController.Instance.TotalLockPermission.RemoveLocks();

                            MainServiceController.Instance.RemoveAllTimeLocks();
                            MainServiceController.Instance.RemoveAllDurationLocks();
                            MainServiceController.Instance.RemoveAllTotalLocks();
                            BlockerController.Instance.Initialize(MainForm.CategoryViewer, MainForm.BlockerViewer, MainForm.TimeLockViewer, MainForm.DurationLockViewer, mProVersionActivated);
                            MainForm.CategoryViewer.ControlInitialize(true, BlockerController.Instance.CurrentCategory);
                            MainForm.BlockerViewer.ControlInitialize(MainServiceController.Instance.GetCurrentUser().FindCategoryPermission(BlockerController.Instance.CurrentCategory), PermissionController.Instance.TotalLockPermissions);
                        }
                        break;
                    case SoltaLor.MelneNor.ActivationStateEnum.IgnoredTrialPeriod:
                        AxiomMessageBox.ShowMessage(MainForm
                         , Messages.AboutTexts.TrialIgnoredMessage()
                         , MemoryPatching.MemoryPatcher.DecryptString(8838)
                         , MessageBoxButtons.OK);

                        if (mAktivationChecked == false)
                        {
                            MainServiceController.Instance.RemoveAllTimeLocks();
                            MainServiceController.Instance.RemoveAllDurationLocks();
                            MainServiceController.Instance.RemoveAllTotalLocks();
                            BlockerController.Instance.Initialize(MainForm.CategoryViewer, MainForm.BlockerViewer, MainForm.TimeLockViewer, MainForm.DurationLockViewer, mProVersionActivated);
                            MainForm.CategoryViewer.ControlInitialize(true, BlockerController.Instance.CurrentCategory);
                            MainForm.BlockerViewer.ControlInitialize(BlockerController.Instance.CategoryPermission, PermissionController.Instance.TotalLockPermissions);
                        }
                        break;
                    case SoltaLor.MelneNor.ActivationStateEnum.ExpiredSoftware:
                        AxiomMessageBox.ShowMessage(MainForm
                         , Messages.AboutTexts.SoftwareExpiredMessage()
                         , MemoryPatching.MemoryPatcher.DecryptString(8862)
                         , MessageBoxButtons.OK);

                        if (mAktivationChecked == false)
                        {
                            MainServiceController.Instance.RemoveAllTimeLocks();
                            MainServiceController.Instance.RemoveAllDurationLocks();
                            MainServiceController.Instance.RemoveAllTotalLocks();
                            BlockerController.Instance.Initialize(MainForm.CategoryViewer, MainForm.BlockerViewer, MainForm.TimeLockViewer, MainForm.DurationLockViewer, mProVersionActivated);
                            MainForm.CategoryViewer.ControlInitialize(true, BlockerController.Instance.CurrentCategory);
                            MainForm.BlockerViewer.ControlInitialize(BlockerController.Instance.CategoryPermission, PermissionController.Instance.TotalLockPermissions);
                        }
                        break;
                    case SoltaLor.MelneNor.ActivationStateEnum.ExpiredMaturity:
                        AxiomMessageBox.ShowMessage(MainForm
                         , Messages.AboutTexts.MaturityExpiredMessage()
                         , MemoryPatching.MemoryPatcher.DecryptString(8886)
                         , MessageBoxButtons.OK);

                        if (mAktivationChecked == false)
                        {
                            MainServiceController.Instance.RemoveAllTimeLocks();
                            MainServiceController.Instance.RemoveAllDurationLocks();
                            MainServiceController.Instance.RemoveAllTotalLocks();
                            BlockerController.Instance.Initialize(MainForm.CategoryViewer, MainForm.BlockerViewer, MainForm.TimeLockViewer, MainForm.DurationLockViewer, mProVersionActivated);
                            MainForm.CategoryViewer.ControlInitialize(true, BlockerController.Instance.CurrentCategory);
                            MainForm.BlockerViewer.ControlInitialize(BlockerController.Instance.CategoryPermission, PermissionController.Instance.TotalLockPermissions);
                        }
                        break;
                    case SoltaLor.MelneNor.ActivationStateEnum.Valid:
                        // Valid, NotRegisteredYet and NotActivated make CheckActivation return
                        // true. The expired and ignored states show their message and leave the
                        // result false.
                        mCheckedAktivationCancelled = true;                        
                        break;
                    case SoltaLor.MelneNor.ActivationStateEnum.NotRegisteredYet:
                    case SoltaLor.MelneNor.ActivationStateEnum.NotActivated:
                        mCheckedAktivationCancelled = true;
                        break;
                }
            }

            return mCheckedAktivationCancelled;
        }

        /// <summary>
        /// Asks the activator for the current state while a WaitNotifier is active and stores it.
        /// mProVersionActivated becomes true only for Valid, which is also saved to options; a
        /// state other than Valid does not clear the saved flag. Returns true on every path that
        /// does not throw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ValidateActivation()
        {
            using (WaitNotifier notifier = new WaitNotifier(null))
            {
                mActivationState = Helpers.FBLimiterActivator.Instance.CheckActivation();                
            }

            mProVersionActivated = false;

            if (mActivationState.status == SoltaLor.MelneNor.ActivationStateEnum.Valid)
            {
                mProVersionActivated = true;
                OptionsPersistence.OptionsManager.Instance.Options.ProVersionActivated = true;
                OptionsPersistence.OptionsManager.Instance.Save();
            }

            return true;
        }
    }
}
