// Stand-in for the maker's updater (its library and its update server cannot be had). It does the
// check itself against the version source that the setting UpdateVersionSource (the client's
// FBLimiter.exe.config) names on this machine: a file or a local address holding the newest version
// number. When no source is set, it does nothing.
using System;
using System.Configuration;
using System.Net;
using System.Reflection;
using System.Windows.Forms;

namespace SoltaLor.Updater
{
    public static class Updater
    {
        public const string VersionSourceSetting = "UpdateVersionSource";

        /// <returns>The newer version the source offers, or null when there is none to offer.</returns>
        public static Version CheckForUpdates()
        {
            string source = ConfigurationManager.AppSettings[VersionSourceSetting];
            if (string.IsNullOrEmpty(source))
                return null;
            Version current = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version;
            try
            {
                using (WebClient client = new WebClient())
                {
                    Version offered = new Version(client.DownloadString(new Uri(source)).Trim());
                    if (offered <= current)
                        return null;
                    MessageBox.Show(string.Format("Version {0} of {1} is available (this is {2}).", offered, Application.ProductName, current), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return offered;
                }
            }
            catch (Exception ex)
            {
                if (ex is WebException || ex is UriFormatException || ex is FormatException || ex is ArgumentException || ex is OverflowException)
                    return null;
                throw;
            }
        }
    }
}
