/*
 * Periodically downloads a version stamp and, when it is newer than the saved one or the local
 * sites database is missing, replaces that database file with a freshly downloaded copy. Run loads
 * the last saved stamp, then loops over CheckForUpdate, waiting five minutes after the first check
 * and thirty minutes after each later one. Around the replacement, the controller is told through
 * RehhspDAOToUpdate(false) to let go of the database, and the finally block calls it again with
 * true whether or not an update happened. The stamp is written to a file so that it carries over
 * between runs.
 */
using System;
using System.Net;
using System.Threading;
using System.IO;
using System.Security.Principal;
using System.Security.AccessControl;
using FBLimiterShared.Helpers;

namespace DatabaseUpdate
{
    class SitesDatabaseUpdater
    {
        /// <summary>
        /// 30 minutes in milliseconds (1800000 / 60000).
        /// </summary>
        const int IDLE_TIME_BETWEEN_CYCLES = 1800000;
        /// <summary>
        /// 5 minutes in milliseconds, used only for the wait after the first check.
        /// </summary>
        const int IDLE_TIME_BETWEEN_FIRST_CYCLE = 300000;
        const string SITES_VERSION_LINK = @"https://updates.example/software_files/sites_version.txt";
        const string SITES_DB_LINK = @"https://updates.example/software_files/sites.db";

        static SitesDatabaseUpdater mInstance;
        bool mIsRunning;

        /// <summary>
        /// Version stamp of the installed database; it is -1 when no stamp file exists, so any
        /// non-negative remote stamp triggers an update.
        /// </summary>
        long mUpdateTimestamp;

        public static SitesDatabaseUpdater GetInstance()
        {
            if (mInstance == null)
            {
                mInstance = new SitesDatabaseUpdater();
            }
            return mInstance;
        }

        internal void CheckForUpdate()
        {
            WebClient client = new WebClient();
            try
            {
                // A non-numeric response throws here; the catch logs it and the finally still
                // reacquires the lock.
                long stamp = long.Parse(client.DownloadString(SITES_VERSION_LINK));

                // Example: a saved stamp of 5 and a remote stamp of 7 starts an update; a remote
                // stamp of 5 skips unless the database file is missing.
                if (stamp > mUpdateTimestamp || !File.Exists(FileHelper.SitesDatabaseLocation))
                {
                    Logger.LogNotice("An update of the sites file is avaialble, beginning the update process");
                    // Both temporary names are random; the .old path holds the previous database
                    // until it is deleted below.
                    string tempFile = Path.Combine(FileHelper.ApplicationProgramDataFolder, Path.GetRandomFileName());
                    string tempDbFile = Path.Combine(FileHelper.ApplicationProgramDataFolder, Path.GetRandomFileName() + ".old");
                    
                    // The download finishes before the lock is released, so a failed download
                    // leaves the current database untouched.
                    client.DownloadFile(SITES_DB_LINK, tempFile);

                    // release the db lock
                    ServiceSettings.ApplicationController.GetController().RehhspDAOToUpdate(false);

                    // Moving the old file aside first frees the target path for the new file.
                    if (File.Exists(FileHelper.SitesDatabaseLocation))
                        FileHelper.Move(FileHelper.SitesDatabaseLocation, tempDbFile);
                    FileHelper.Move(tempFile, FileHelper.SitesDatabaseLocation);
                    using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
                    {
                        // The first descriptor sets only the owner to the current account, and the
                        // second grants that account full control; they are applied by two
                        // separate calls.
                        FileSecurity fileSecurity = new FileSecurity();
                        fileSecurity.SetOwner(identity.User);
                        File.SetAccessControl(FileHelper.SitesDatabaseLocation, fileSecurity);

                        FileSecurity securitySettings = new FileSecurity();
                        securitySettings.AddAccessRule(new FileSystemAccessRule(identity.User, FileSystemRights.FullControl, AccessControlType.Allow));
                        File.SetAccessControl(FileHelper.SitesDatabaseLocation, securitySettings);
                    }
                    // The previous database is removed only after the new one is in place;
                    // File.Delete does not throw for a missing path, which covers the case where
                    // there was no old file.
                    File.Delete(tempDbFile);
                    // The stamp is updated in memory and on disk only after the replacement
                    // succeeds.
                    mUpdateTimestamp = stamp;
                    SaveLastUpdateTime();

                    Logger.LogNotice("The update of the sites file has been finished");
                }
                else
                    Logger.LogNotice("An update of the sites db is not avaialble, ending update process");
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
            }
            finally
            {
                client.Dispose();
                // reacquire the db lock
                ServiceSettings.ApplicationController.GetController().RehhspDAOToUpdate(true);
            }
        }

        void SaveLastUpdateTime()
        {
            try
            {
                Logger.LogNotice("Saving the new update time stamp");
                File.WriteAllText(FileHelper.AutoUpdateTimeStampLocation, mUpdateTimestamp.ToString());
                Logger.LogNotice("The update time stamp has been saved");
            }
            catch (Exception e)
            {
                Logger.LogException(e);
            }
        }

        void ReadLastUpdateTime()
        {
            try
            {
                if (File.Exists(FileHelper.AutoUpdateTimeStampLocation))
                {
                    Logger.LogNotice("Reading times stamp of the last update");
                    // A parse failure is logged and leaves mUpdateTimestamp at its previous value,
                    // which is 0 on a fresh instance.
                    mUpdateTimestamp = long.Parse(File.ReadAllText(FileHelper.AutoUpdateTimeStampLocation));
                    Logger.LogNotice("Finished reading time stamp of last update");
                }
                else
                {
                    mUpdateTimestamp = -1;
                }
            }
            catch (Exception e)
            {
                Logger.LogException(e);
            }
        }

        public void Run()
        {
            mIsRunning = true;
            // This stays false only for the first pass, which selects the five-minute wait once;
            // every later pass waits thirty minutes.
            bool first = false;

            try
            {
                Logger.LogNotice("Beginning Sites auto updater");
                ReadLastUpdateTime();
                // Stop is seen only between cycles, so Run can take up to thirty minutes to exit.
                while (mIsRunning)
                {
                    CheckForUpdate();
                    if (first)
                    {
                        Thread.Sleep(IDLE_TIME_BETWEEN_CYCLES);
                    }
                    else
                    {
                        first = true;
                        Thread.Sleep(IDLE_TIME_BETWEEN_FIRST_CYCLE);
                    }
                }
                Logger.LogNotice("Ending Sites auto updater");
            }
            catch (Exception e)
            {
                Logger.LogException(e);
            }
        }

        public void Stop()
        {
            mIsRunning = false;
        }
    }
}
