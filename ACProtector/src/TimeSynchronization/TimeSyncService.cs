/*
 * Keeps an estimate of the current Unix time in seconds and writes it once per loop pass as a long
 * into a named shared memory block. Run takes a starting time from a daytime server, or from the
 * local UTC clock when no server reply parses, and then advances it by the tick-count interval
 * measured since that start. Until a network time has been obtained, the start is queried again
 * after a threshold of elapsed seconds. GetCurrentTime and SetCurrentTime read and overwrite the
 * cached value, which the loop also rewrites on each pass.
 */
using System;
using System.Threading;
using System.IO;
using System.Net.Sockets;
using ACProtector.Helpers;
using FBLimiterShared.Helpers;
using PerformanceTiming;

namespace TimeSynchronization
{
    class TimeSyncService
    {

        #region Constants / Static

        /// <summary>
        /// Loop period in milliseconds, and also the divisor that turns elapsed milliseconds into
        /// seconds.
        /// </summary>
        const int OFFSET_TIME_VALIDATION = 1000;
        /// <summary>
        /// Seconds without network time before the first new query.
        /// </summary>
        const int DEFAULT_FORCE_OFFSET_TIME_VALIDATION = 120;
        /// <summary>
        /// Threshold used for each later query while network time is still missing.
        /// </summary>
        const int DEFAULT_FORCE_INDEFINIT_TIME_RUN = 600; // in seconds

        const string SHARED_MEMORY_NAME = "Global\\AxiomTimerService";

        static TimeSyncService mInstance;
        #endregion

        bool mIsRunning;
        decimal mSavedStartTimeSeconds;
        decimal mCachedSystemTime;
        /// <summary>
        /// Set only by GetInternetTime on a parsed reply and never cleared, so once it is true the
        /// loop stops querying again.
        /// </summary>
        bool mHasNetworkTime;
        decimal forceOffsetValidation;
        decimal mElapsedSeconds;

        HighResolutionTimer mFastStopWatch;
        SharedMemoryHelper mMMF;

        public static TimeSyncService GetInstance()
        {
            if (mInstance == null)
            {
                mInstance = new TimeSyncService();
            }
            return mInstance;
        }

        public decimal GetCurrentTime()
        {
            return mCachedSystemTime;
        }

        public void SetCurrentTime(decimal value)
        {
            mCachedSystemTime = value;
        }

        DateTime GetInternetTime(bool convertToLocal)
        {
            // Each of up to five attempts picks a server at random, so the same server can be
            // tried more than once.
            Random r = new Random(DateTime.Now.Millisecond);
            DateTime retVal = DateTime.UtcNow;

            String data = string.Empty;
            string[] servers = 
            {
                "utcnist2.colorado.edu",
                "nist1.datum.com",
                "nist1.symmetricom.com",
                "nist1-dc.WiTime.net"
            };

            for (int i = 0; i < 5; i++)
            {
                try
                {
                    // Port 13 is the Daytime protocol; the server sends one line and closes, so
                    // ReadToEnd returns that line.
                    var client = new TcpClient(servers[r.Next(0, servers.Length)], 13);

                    StreamReader streamReader = new StreamReader(client.GetStream());

                    data = streamReader.ReadToEnd();

                    streamReader.Close();
                    // Check to see that the signiture is there.
                    if (data.Length > 47 && data.Substring(38, 9).Equals("UTC(NIST)"))
                    {
                        //parse the date
                        int jd = int.Parse(data.Substring(1, 5));
                        int yr = int.Parse(data.Substring(7, 2));
                        int mo = int.Parse(data.Substring(10, 2));
                        int dy = int.Parse(data.Substring(13, 2));
                        int hr = int.Parse(data.Substring(16, 2));
                        int mm = int.Parse(data.Substring(19, 2));
                        int sc = int.Parse(data.Substring(22, 2));
                        // The day-number field decides the century: above 51544 the two-digit year
                        // gets 2000 added, otherwise 1999; for example, jd 60000 with yr 23 gives
                        // 2023.
                        if (jd > 51544) yr += 2000; else yr += 1999;
                        // The result has Kind Unspecified, so ToLocalTime below treats it as UTC.
                        retVal = new DateTime(yr, mo, dy, hr, mm, sc);

                        if (convertToLocal)
                        {
                            // convert UTC/GMT time to local time
                            retVal = retVal.ToLocalTime();
                        }

                        mHasNetworkTime = true;
                        break;
                    }
                }
                catch (Exception)
                {
                    // move on
                }
            }

            // If all five attempts fail, this is the local UTC time taken on entry, and
            // mHasNetworkTime stays as it was.
            return retVal;
        }

        decimal GetBestSystemTimeSecondsUTC()
        {
            try
            {
                Logger.LogNotice("Getting network time");
                DateTime nist = GetInternetTime(false);
                Logger.LogNotice("Finished processing network time query");

                // Subtracting the 1970 epoch gives Unix seconds; a parsed server time has whole
                // seconds, so there is no fractional part.
                TimeSpan span = (nist - new DateTime(1970, 1, 1));
                if (span.TotalSeconds < 0)
                {
                    return 0;
                }
                else
                {
                    return (decimal)span.TotalSeconds;
                }
            }
            catch
            {
                // Falls back to the local clock if anything in the try block throws.
                return mFastStopWatch.GetUnixTimeSeconds();
            }
        }

        void PublishCurrentTime()
        {
            mMMF.SeekToBegin();
            // The cast truncates to whole seconds; readers see the value as a long at offset zero
            // of the block.
            mMMF.Write((long)mCachedSystemTime);
        }

        public void Run()
        {
            Thread.Sleep(2000);
            Logger.LogNotice("Starting time service");
            
            try
            {
                // 1024 bytes are reserved, and the loop writes a single long at the start.
                mMMF = new SharedMemoryHelper(SHARED_MEMORY_NAME, 1024u);
                mMMF.Create();

                mFastStopWatch = new HighResolutionTimer();

                mSavedStartTimeSeconds = GetBestSystemTimeSecondsUTC();
                mCachedSystemTime = mSavedStartTimeSeconds;

                mElapsedSeconds = new decimal(0);
                
                int start = mFastStopWatch.MarkTickStart();

                mIsRunning = true;
                while (mIsRunning)
                {
                    // Decimal division keeps fractions; for example, 2500 ms gives 2.5 seconds.
                    decimal extraTime = mFastStopWatch.ElapsedMilliseconds(start) / OFFSET_TIME_VALIDATION;
                    mCachedSystemTime = mSavedStartTimeSeconds + extraTime;
                    mElapsedSeconds = extraTime;

                    // The sleep falls between computing and publishing, so the published value is
                    // about one second old when it is written.
                    System.Threading.Thread.Sleep(OFFSET_TIME_VALIDATION);

                    PublishCurrentTime();

                    if (!mHasNetworkTime)
                    {
                        // Example: with no network time, the start is queried again once more than
                        // 120 seconds have passed; if that also fails, later queries wait for 600
                        // seconds.
                        if (mElapsedSeconds > forceOffsetValidation)
                        {
                            mSavedStartTimeSeconds = GetBestSystemTimeSecondsUTC();
                            mCachedSystemTime = mSavedStartTimeSeconds;
                            start = mFastStopWatch.MarkTickStart();

                            if (!mHasNetworkTime)
                                forceOffsetValidation = DEFAULT_FORCE_INDEFINIT_TIME_RUN;
                            mElapsedSeconds = new decimal(0);
                        }
                    }
                }

                // Reached only after Stop, up to one loop period later.
                mMMF.Close();

                Logger.LogNotice("Finished time service updating loop");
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

        public TimeSyncService()
        {
            // Sets the first threshold; the loop raises it after a failed new query.
            forceOffsetValidation = DEFAULT_FORCE_OFFSET_TIME_VALIDATION;
        }
    }
}
