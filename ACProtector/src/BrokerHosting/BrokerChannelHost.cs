/*
 * Starts a fixed pool of LSPBrokerChannel workers, each on its own thread, and then holds the
 * calling thread in a one-second polling loop until Stop clears the running flag. The single
 * instance comes from GetInstance. The channel array is filled only once Run starts the workers,
 * and Stop only changes the flag.
 */
using System;
using System.Threading;
using ACProtector.Controllers;
using FBLimiterShared.Helpers;

namespace BrokerHosting
{
    class BrokerChannelHost
    {
        /// <summary>
        /// Number of channels and threads that Run starts; it also sizes the array in the
        /// constructor.
        /// </summary>
        private const int LSP_BROKER_CHANNELS = 10;
        static BrokerChannelHost mInstance;

        bool mIsRunning;
        LSPBrokerChannel[] mChannels;

        public static BrokerChannelHost GetInstance()
        {
            if (mInstance == null)
            {
                mInstance = new BrokerChannelHost();
            }
            return mInstance;
        }

        void StartBackgroundThread(int number)
        {
            mChannels[number] = new LSPBrokerChannel();
            // The channel's Start method receives its own index as the thread parameter passed by
            // t.Start(number).
            Thread t = new Thread(new ParameterizedThreadStart(mChannels[number].Start));
            t.Start(number);
        }

        public void Run()
        {
            Thread.Sleep(1000);
            Logger.LogNotice("Starting Third Party Proxies Checker");
            try
            {
                mIsRunning = true;

                for (int i = 0; i < LSP_BROKER_CHANNELS; i++)
                {
                    StartBackgroundThread(i);
                }

                // The flag is checked once a second, so Run returns up to a second after Stop is
                // called.
                while (mIsRunning)
                {
                    Thread.Sleep(1000);
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
            }

            Logger.LogNotice("Ending Third Party Proxies Checker");
        }

        public void Stop()
        {
            this.mIsRunning = false;
            Logger.LogNotice("Stoping Third Party Proxies Checker");
        }

        public BrokerChannelHost()
        {
            mChannels = new LSPBrokerChannel[LSP_BROKER_CHANNELS];
        }
    }
}
