/*
 * Starts the application. It enforces a single running instance with a named mutex, shows a
 * splash, starts logging, requires a helper process or service, checks for updates and then
 * validates activation. When activation passes, PasswordManager decides between the registration
 * form (no stored account) and the login form. Only an accepting dialog result launches the main
 * form, which is told whether registration returned Ignore. Exceptions on the startup path and
 * unhandled UI-thread exceptions both go to the shared exception dialog. ValidateActivation closes
 * the splash, so the splash has to be open until it runs.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using FBLimiter.Source;
using FBLimiter.Properties;
using FBLimiterShared;
using FBLimiterShared.Helpers;
using FBLimiter.Helpers;
using SoltaLor.SharedNet20;

using System.IO;
using System.Diagnostics;
using SoltaLor.MelneNor;
using DorneBex;
using SoltaLor.SharedNet20.Forms;
using SoltaLor.Updater;
using System.Runtime.CompilerServices;

namespace FBLimiter
{
    static class Program
    {
        /// <summary>
        /// Matched as a substring of running process names in IsProcessOpen.
        /// </summary>
        private const string ACProtectorProcessName = "ACProtector";

        private static SplashForm frmSplash;

        static void Main()
        {
            bool createdNew;
            // The mutex is requested with initial ownership; createdNew is false when another
            // process already holds the same name, and this instance then exits after a message.
            Mutex m = new Mutex(true, "{xf50e3c1-8a3a-4afd-a28b-11fadbc8bb63}", out createdNew);
            if (!createdNew)
            {
                AxiomMessageBox.ShowMessage(null, "An instance of this application is already running.", "Error", MessageBoxButtons.OK, global::FBLimiter.Properties.Resources.fblimiter);
                return;
            }
            
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

                // Registered before any form runs, so exceptions raised on the UI thread reach the
                // shared exception dialog.
                Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);

            
                try
                {
                    frmSplash = new SplashForm();
                    frmSplash.Show();
                    

                    // The log path comes from ApplicationLogFile, which creates its folders on
                    // demand.
                    Logger.Initialize(ApplicationLogFile);

                    // If the process is not found and the service cannot be started, startup ends
                    // here after the fatal message.
                    if (!IsProcessOpen(ACProtectorProcessName))
                    {
                        AxiomMessageBox.ShowMessage(null, Strings.ServiceIsNotRunning, Strings.FatalError, MessageBoxButtons.OK, global::FBLimiter.Properties.Resources.fblimiter);
                        return;
                        
                    }

                    frmSplash.LoadingText = "Checking for Updates";

                    using (new WaitNotifier(frmSplash))
                    {
                        Updater.CheckForUpdates();
                    }

                    frmSplash.LoadingText = "Validating Activation";

                    // Also closes the splash, so the register or login dialog below appears on its
                    // own.
                    bool AccountValidated = ValidateActivation();
                    bool showMainApp = false;
                    bool Changed = false;



                    if (AccountValidated)
                    {


                        if (PasswordManager.Instance.FirstTimeStarting())
                        {
                            RegisterForm frm = new RegisterForm();
                            DialogResult res = frm.ShowDialog();

                            // OK starts the main form normally. Ignore starts it with Changed set,
                            // which is passed to MainApplicationForm. Any other result, such as
                            // closing the dialog, ends startup.
                            if (res == DialogResult.OK)
                                showMainApp = true;
                            else if (res == DialogResult.Ignore)
                            {
                                showMainApp = true;
                                Changed = true;
                            }
                            else
                                showMainApp = false;

                        }
                        else
                        {
                            LoginForm frm = new LoginForm();

                            // Only OK from the login form opens the main application.
                            if (frm.ShowDialog() == DialogResult.OK)
                                showMainApp = true;
                            else
                                showMainApp = false;

                        }
                    }

                    // When activation fails or a dialog is declined, Main returns without a
                    // message loop and the process ends.
                    if (showMainApp)
                    {
                        Application.Run(new MainApplicationForm(Changed));

                        // Keeps the mutex reachable until the main form closes, so it is not
                        // collected and its name stays held while the application runs.
                        GC.KeepAlive(m);
                    }

                }
                catch (Exception ex)
                {
                    formExceptionHandler.ShowException(ex);
                }
        }
        /// <summary>
        /// Handles exceptions from the Windows Forms message loop that would otherwise get the
        /// default dialog.
        /// </summary>
        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            SoltaLor.SharedNet20.Forms.formExceptionHandler.ShowException(e.Exception);
        }



        /// <summary>
        /// Per-user path: LocalApplicationData, then a fixed folder, then ProductName, then
        /// "Version &lt;major&gt;", then status.txt, with missing folders created. The major number
        /// comes from the executing assembly, so version 4.2 logs under "Version 4". The account
        /// file, by contrast, sits under the shared CommonApplicationData.
        /// </summary>
        static string ApplicationLogFile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SoltaLor");
                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }

                folder = Path.Combine(folder, Application.ProductName);

                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }

                folder = Path.Combine(folder, string.Format("Version {0}", System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Major.ToString()));
                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }

                return Path.Combine(folder, "status.txt");
            }
        }
        /// <summary>
        /// The match is a case-sensitive substring test, so any process whose name contains the
        /// text counts, e.g. "ACProtectorHost". Otherwise the result is whatever
        /// ServiceManager.StartService reports for the named service.
        /// </summary>
        static bool IsProcessOpen(string name)
        {
            foreach (Process clsProcess in Process.GetProcesses())
            {
                if (clsProcess.ProcessName.Contains(name))
                { //check to see if the name is running

                    return true; //exit the function if the process is found
                }
            }

            return FBLimiter.Source.ServiceManager.StartService("ACProtector.ServicePipes", 3000);    
        }


        /// <summary>
        /// Queries the activation state and then closes the splash. For any state other than
        /// Activated, a TrialForm prepared for that state is shown, an expiration date is reported,
        /// and the result is false unless the dialog returns OK. When activated, the activation
        /// date is parsed, reported, and true is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ValidateActivation()
        {

            ActivationState state;

            using (new WaitNotifier(frmSplash))
            {
                state =  FBLimiterActivator.Instance.CheckActivation();
            }

            frmSplash.Close();

            if (state.status != AcitvationStateEnum.Activated)
            {

                TrialForm f = new TrialForm();

                switch (state.status)
                {
                    case AcitvationStateEnum.ActivationExpired:
                        f.PrepareDialog(Strings.ActivationExpired, false, false, FBLimiterActivator.Instance.SerialNumber);
                        // Expired and blacklisted states report the current time; the trial states
                        // below report their parsed end date instead.
                        new FBLimiterShared.Source.ClientCommunicator().SendExpiratonDate(DateTime.Now);
                        break;
                    case AcitvationStateEnum.BlackListed:
                        f.PrepareDialog(Strings.ActivationBlacklisted, false, false, FBLimiterActivator.Instance.SerialNumber);
                        new FBLimiterShared.Source.ClientCommunicator().SendExpiratonDate(DateTime.Now);
                        break;
                    case AcitvationStateEnum.ExtendedExpired:
                        f.PrepareDialog(Strings.ExtendedTrialExpired, true, false, FBLimiterActivator.Instance.SerialNumber);
                        new FBLimiterShared.Source.ClientCommunicator().SendExpiratonDate(DateTime.Now);
                        break;
                    case AcitvationStateEnum.Trial:
                        // The date string is split on '-' and read as year, month and day in that
                        // order. Fewer than three parts throws IndexOutOfRangeException and
                        // non-numeric parts throw FormatException; both reach the catch in Main.
                        string[] res = state.trialExpirationDate.Split('-');
                        DateTime result = new DateTime(int.Parse(res[0]), int.Parse(res[1]), int.Parse(res[2]));
                        f.PrepareDialog(string.Format(Strings.TrialMode, result.ToShortDateString()), true, true, FBLimiterActivator.Instance.SerialNumber);
                        new FBLimiterShared.Source.ClientCommunicator().SendExpiratonDate(result);
                        break;
                    case AcitvationStateEnum.TrialExpired:
                        f.PrepareDialog(Strings.TrialExpired, true, false, FBLimiterActivator.Instance.SerialNumber);
                        new FBLimiterShared.Source.ClientCommunicator().SendExpiratonDate(DateTime.Now);
                        break;
                    case AcitvationStateEnum.TrialExtended:
                        string[] res2 = state.trialExpirationDate.Split('-');
                        DateTime result2 = new DateTime(int.Parse(res2[0]), int.Parse(res2[1]), int.Parse(res2[2]));
                        f.PrepareDialog(string.Format(Strings.TrialExtendedMode, result2.ToShortDateString()), true, true, FBLimiterActivator.Instance.SerialNumber);
                        new FBLimiterShared.Source.ClientCommunicator().SendExpiratonDate(result2);
                        break;
                }


                // Any result other than OK ends startup, whatever the activation state was.
                if (f.ShowDialog() != DialogResult.OK)
                    return false;
            }
            else
            {
                // Parsed the same year-month-day way as the trial dates, so a malformed date here
                // also ends in Main's exception dialog.
                string[] res = state.activationExpirationDate.Split('-');
                DateTime result = new DateTime(int.Parse(res[0]), int.Parse(res[1]), int.Parse(res[2]));
                new FBLimiterShared.Source.ClientCommunicator().SendExpiratonDate(result);
            }

            return true;
        }
    }
}
