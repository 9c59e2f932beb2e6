/*
 * Acts as the process entry point for a Windows service. When started interactively, it compares
 * its command-line arguments against resource strings and runs the managed installer on this
 * assembly. Otherwise it hands a new ACProtector.ACProtector to the service control manager.
 */
using System;
using System.Configuration.Install;
using System.Reflection;
using System.ServiceProcess;
using ACProtector.Controllers;
using FBLimiterShared.Helpers;

namespace ServiceHost
{
	internal static class ServiceEntry
	{
		private static void Main(string[] args)
		{
			try
			{
				Logger.Initialize(FileHelper.ServiceLogFileLocation, ResourceStrings.Texts.GetString(794));
				Logger.LogNotice(ResourceStrings.Texts.GetString(822));
				if (Environment.UserInteractive)
				{
					// Arguments are joined with no separator, so they must match a resource string
					// exactly. Any other input, including none, only logs.
					string command = string.Concat(args);
					if (command == ResourceStrings.Texts.GetString(860))
					{
						Logger.LogNotice(ResourceStrings.Texts.GetString(908));
						ManagedInstallerClass.InstallHelper(new string[] { Assembly.GetExecutingAssembly().Location });
					}
					else if (command == ResourceStrings.Texts.GetString(882))
					{
						Logger.LogNotice(ResourceStrings.Texts.GetString(964));
						// Stops the controller before the installer runs with an extra
						// resource-defined option.
						MainServiceController.Instance.Stop();
						ManagedInstallerClass.InstallHelper(new string[] { ResourceStrings.Texts.GetString(1024), Assembly.GetExecutingAssembly().Location });
					}
				}
				else
				{
					ServiceBase.Run(new ServiceBase[] { new ACProtector.ACProtector() });
				}
			}
			catch (Exception ex)
			{
				// Exceptions are logged, not rethrown, so Main returns normally.
				Logger.LogException(ex);
			}
		}
	}
}
