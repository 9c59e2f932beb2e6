using System;
using System.IO;

namespace FBLimiterShared.Helpers
{
    /// <summary>
    /// Where the client and the service keep their files: one folder for all users
    /// (SoltaLor/FBLimiter under the common application data folder), made on first use.
    /// </summary>
    public static class FileHelper
    {
        public static string ApplicationDataFolder
        {
            get
            {
                string folder = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "SoltaLor"), "FBLimiter");
                Directory.CreateDirectory(folder);
                return folder;
            }
        }

        /// <summary>The folder of the service's log.</summary>
        public static string ServiceLogFileLocation
        {
            get { return ApplicationDataFolder; }
        }

        /// <summary>The service's saved site permissions and expiry date.</summary>
        public static string SitePermissionsFileLocation
        {
            get { return Path.Combine(ApplicationDataFolder, "SitePermissions.dat"); }
        }

        public static string OptionsFileLocation
        {
            get { return Path.Combine(ApplicationDataFolder, "Options.xml"); }
        }
    }
}
