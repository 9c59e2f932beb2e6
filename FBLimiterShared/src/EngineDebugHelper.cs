/*
 * Switches engine debug mode on or off by creating or deleting a marker file. It also gzips the
 * engine log into the user folder and offers it in a mail popup as an attachment. Each public
 * method reports failure as false instead of throwing.
 */
using System;
using System.IO;
using System.Reflection;

namespace FBLimiterShared.Helpers
{
    public static class EngineDebugHelper
    {
        public static bool ActivateDebugMode()
        {
            try
            {
                // The marker is written only when absent, so an existing file keeps its content.
                if (!File.Exists(FileHelper.LSPEngineDebugFile))
                    File.AppendAllText(FileHelper.LSPEngineDebugFile, "debug");
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static bool DeactivateDebugMode()
        {
            try
            {
                if (File.Exists(FileHelper.LSPEngineDebugFile))
                    File.Delete(FileHelper.LSPEngineDebugFile);
                return true;
            }
            catch
            {
                return false;
            }
        }

        private static bool SendLog(string logFile)
        {
            var mapiHelper = new MAPIHelper();
            mapiHelper.AddRecipientTo("bugs@vendor.example");
            mapiHelper.AddAttachment(logFile);
            string logName = string.Format("{0} - {1} Logs", Assembly.GetExecutingAssembly().GetName().Name, Assembly.GetExecutingAssembly().GetName().Version.ToString());
            // The popup result is cast to int, and both 0 and 1 count as success.
            return (int)mapiHelper.SendMailPopup(logName, string.Empty) <= 1;
        }

        public static bool SendLogFiles(out string logFileName)
        {
            // The output path is set first, so callers receive it even when compression or sending
            // fails.
            logFileName = Path.Combine(FileHelper.ApplicationUserFolder, "Logs.zip");
            if (!ZipHelper.CompressFile(FileHelper.LSPEngineLogFile, logFileName))
                return false;
            if (!SendLog(logFileName))
                return false;
            return true;
        }
    }
}
