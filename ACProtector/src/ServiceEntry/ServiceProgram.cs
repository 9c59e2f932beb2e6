/*
 * Entry point that installs or removes the service when run from a console, or hands control to
 * the Service Control Manager when started as a service. The interactive branch joins all
 * arguments into one string and matches it against three commands; anything else, including no
 * arguments, does nothing beyond logging the startup. Installation is followed by an attempt to
 * start the service and wait briefly for it to run.
 */
using System;
using System.ServiceProcess;
using System.Reflection;
using FBLimiterShared.Helpers;
using System.Configuration.Install;
using ACProtector.Controllers;

namespace ServiceEntry
{
    static class ServiceProgram
    {
        /// <summary>
        /// Start and timeout failures are logged and not rethrown, so the caller continues either
        /// way.
        /// </summary>
        public static void StartServiceAndWait(string serviceName, int timeoutMilliseconds, bool retry)
        {
            ServiceController service = new ServiceController(serviceName);
            try
            {
                TimeSpan timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds);

                service.Start();
                // WaitForStatus throws System.ServiceProcess.TimeoutException if the service is
                // not running before the timeout ends.
                service.WaitForStatus(ServiceControllerStatus.Running, timeout);
            }
            catch(Exception e)
            {
                Logger.LogException(e);
            }
        }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        internal static void Main(string[] args)
        {
            try
            {
                Logger.Initialize(FileHelper.ServiceLogFileLocation, "ACProtector.log");
                Logger.LogNotice("Starting Anti Cheat Protector application");
                if (Environment.UserInteractive)
                {
                    // Because of the concatenation, a command matches when it is the only argument
                    // and also when it is split across arguments, for example "--in" "stall".
                    switch (string.Concat(args))
                    {
                        case "--uninstall":
                            Logger.LogNotice("Interactive command to uninstall the service");
                            ManagedInstallerClass.InstallHelper(new string[] { "/u", Assembly.GetExecutingAssembly().Location });
                            break;
                        case "--update":
                            Logger.LogNotice("Interactive command to update the service");
                            // Calls Stop on the controller instance before the same uninstall step
                            // that --uninstall uses.
                            MainServiceController.Instance.Stop();
                            ManagedInstallerClass.InstallHelper(new string[] { "/u", Assembly.GetExecutingAssembly().Location });
                            break;
                        case "--install":
                            Logger.LogNotice("Interactive command to install the service");
                            // Install errors are caught here so that the start attempt below still
                            // runs, for example when the service is already installed.
                            try
                            {
                                ManagedInstallerClass.InstallHelper(new string[] { Assembly.GetExecutingAssembly().Location });
                            }
                            catch (Exception e)
                            {
                                Logger.LogException(e);
                            }
                            StartServiceAndWait("ACProtector", 2000, true);
                            break;
                    }
                }
                else
                {
                    ServiceBase[] ServicesToRun = new ServiceBase[]
			        {
				        new ACProtector.ACProtector()
			        };
                    // Blocks until the hosted service stops.
                    ServiceBase.Run(ServicesToRun);
                }
            }
            catch (Exception e)
            {
                Logger.LogException(e);
            }
        }
    }
}
