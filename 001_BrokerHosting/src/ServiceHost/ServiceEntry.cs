using System;
using System.Configuration.Install;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.ServiceProcess;
using ACProtector.Controllers;
using FBLimiterShared.Helpers;

namespace ServiceHost
{
	internal static class ServiceEntry
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void Main(string[] args)
		{
			try
			{
				Logger.Initialize(FileHelper.ServiceLogFileLocation, ResourceStrings.Texts.GetString(794));
				Logger.LogNotice(ResourceStrings.Texts.GetString(822), new object[0]);
				// When started by the system, this is false and it runs as a service.
				if (Environment.UserInteractive)
				{
					// Arguments are joined with no separator, so a switch split across several
					// arguments still matches; with no arguments the result is empty, neither
					// branch runs and the process just exits.
					string command = string.Concat(args);
					if (command == ResourceStrings.Texts.GetString(860))
					{
						Logger.LogNotice(ResourceStrings.Texts.GetString(908), new object[0]);
						string[] installArgs = new string[1];
						installArgs[0] = Assembly.GetExecutingAssembly().Location;
						ManagedInstallerClass.InstallHelper(installArgs);
					}
					else if (command == ResourceStrings.Texts.GetString(882))
					{
						Logger.LogNotice(ResourceStrings.Texts.GetString(964), new object[0]);
						// The running service is stopped before its registration is removed.
						MainServiceController.Instance.Stop();
						string[] uninstallArgs = new string[2];
						uninstallArgs[0] = ResourceStrings.Texts.GetString(1024);
						uninstallArgs[1] = Assembly.GetExecutingAssembly().Location;
						ManagedInstallerClass.InstallHelper(uninstallArgs);
					}
				}
				else
				{
					ServiceBase[] services = new ServiceBase[1];
					services[0] = new ACProtector.ACProtector();
					ServiceBase.Run(services);
				}
			}
			catch (Exception ex)
			{
				// Failures are only logged, so the process still exits normally.
				Logger.LogException(ex);
			}
		}
	}
}
