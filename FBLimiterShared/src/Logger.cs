/*
 * Keeps one static target file. Initialize sets it and writes a start line, and every later
 * LogNotice or LogException appends through Write under one lock. Calling Initialize again
 * switches to another file.
 */
using System;
using System.IO;

namespace FBLimiterShared.Helpers
{
    /// <summary>
    /// Appends time-stamped lines to one log file per process. Until Initialize names the file,
    /// nothing is written.
    /// </summary>
    public static class Logger
    {
        private static readonly object sync = new object();
        private static string logFile;

        public static void Initialize(string folder, string fileName)
        {
            // Creates the folder first so the appends in Write have somewhere to go.
            Directory.CreateDirectory(folder);
            Initialize(Path.Combine(folder, fileName));
        }

        public static void Initialize(string file)
        {
            logFile = file;
            LogNotice("Log started");
        }

        public static void LogNotice(string message)
        {
            Write("NOTICE", message);
        }

        public static void LogException(Exception exception)
        {
            Write("ERROR", exception.ToString());
        }

        private static void Write(string level, string message)
        {
            lock (sync)
            {
                // Before Initialize has run, messages are dropped silently.
                if (logFile == null)
                    return;
                // I/O and access failures are swallowed, so logging never passes those errors to
                // the caller, and the line that failed is lost.
                try
                {
                    File.AppendAllText(logFile, string.Format("{0:yyyy-MM-dd HH:mm:ss} {1} {2}{3}", DateTime.Now, level, message, Environment.NewLine));
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
        }
    }
}
