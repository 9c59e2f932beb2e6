/*
 * Runs the service's pipe server and keeps its saved state. Start loads the state from disk and
 * starts a background listener thread. The listener accepts one connection at a time on a named
 * pipe, reads one request, passes it to Handle and writes back the answer. Handle, Start, Stop and
 * ExpirationDate take the same lock, so requests and saves never interleave. Each change a client
 * sends is written at once by Save. Stop saves once more, wakes the listener with a connection of
 * its own, and waits up to two seconds for the thread to end.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using FBLimiterShared.Helpers;
using FBLimiterShared.Source;

namespace ACProtector.Controllers
{
    /// <summary>
    /// The service's work: keeps the site permissions and the licence expiry date in
    /// FileHelper.SitePermissionsFileLocation, so that they survive a restart, and answers the
    /// client's requests (see ClientCommunicator) on the named pipe, one at a time.
    /// </summary>
    public class MainServiceController
    {
        /// <summary>
        /// Written and read as one object with BinaryFormatter, so the class must stay
        /// [Serializable]. A file that no longer deserializes into it falls back to a fresh state
        /// in Load.
        /// </summary>
        [Serializable]
        private class ServiceState
        {
            public SitePermissions Permissions = new SitePermissions();
            /// <summary>
            /// Stays DateTime.MinValue until a client sends a date.
            /// </summary>
            public DateTime ExpirationDate;
        }

        /// <summary>
        /// Created on first use of Instance; the service calls Start and Stop through it.
        /// </summary>
        private static MainServiceController instance;

        private readonly object sync = new object();
        /// <summary>
        /// Null until Start runs Load, so Handle and ExpirationDate need Start to have run first.
        /// </summary>
        private ServiceState state;
        private Thread listener;
        /// <summary>
        /// Volatile because the listener thread reads it outside the lock, while Start and Stop
        /// write it under the lock.
        /// </summary>
        private volatile bool running;

        public static MainServiceController Instance
        {
            get
            {
                if (instance == null)
                    instance = new MainServiceController();
                return instance;
            }
        }

        public DateTime ExpirationDate
        {
            get { lock (sync) return state.ExpirationDate; }
        }

        public void Start()
        {
            lock (sync)
            {
                // A second Start while running does nothing, so a second listener thread is not
                // started.
                if (running)
                    return;
                // The state is reread from disk on each Start, including a Start after a Stop.
                state = Load();
                running = true;
                listener = new Thread(Listen);
                // A background thread does not keep the process alive on its own.
                listener.IsBackground = true;
                listener.Start();
            }
            Logger.LogNotice("Serving the client on pipe " + ClientCommunicator.PipeName);
        }

        public void Stop()
        {
            Thread stopping;
            lock (sync)
            {
                if (!running)
                    return;
                running = false;
                stopping = listener;
                // Saved under the lock, so no request can change the state between clearing the
                // flag and the write.
                Save();
            }
            // Wakes the listener from its wait for a connection, so that it sees the stop.
            try
            {
                // Connecting as a client makes the listener's WaitForConnection return, so it sees
                // running false and leaves its loop. If no pipe instance answers within a second,
                // Connect throws TimeoutException.
                using (NamedPipeClientStream wake = new NamedPipeClientStream(".", ClientCommunicator.PipeName, PipeDirection.InOut))
                    wake.Connect(1000);
            }
            catch (Exception ex)
            {
                // Only pipe errors and the timeout are ignored; any other exception propagates out
                // of Stop.
                if (!(ex is IOException || ex is TimeoutException))
                    throw;
            }
            // Waits at most two seconds. If the listener is still busy, Stop returns without it.
            stopping.Join(2000);
            Logger.LogNotice("Stopped serving the client");
        }

        /// <summary>Answers one request: the command and its argument as ClientCommunicator sends them.</summary>
        public object Handle(string command, object argument)
        {
            lock (sync)
            {
                // Each request first calls Update with the current time on the stored permissions,
                // whatever the command.
                state.Permissions.Update(DateTime.Now);
                switch (command)
                {
                    case ClientCommunicator.GetOptionsCommand:
                        return state.Permissions;
                    case ClientCommunicator.SendOptionsCommand:
                        // A missing or wrongly typed argument answers false and leaves the stored
                        // permissions as they were.
                        SitePermissions permissions = argument as SitePermissions;
                        if (permissions == null)
                            return false;
                        // The client's object replaces the stored one whole. The reply is Save's
                        // result, true only when the file was written.
                        state.Permissions = permissions;
                        state.Permissions.Update(DateTime.Now);
                        return Save();
                    case ClientCommunicator.SendExpirationDateCommand:
                        // The is-check also rejects null.
                        if (!(argument is DateTime))
                            return false;
                        state.ExpirationDate = (DateTime)argument;
                        return Save();
                    default:
                        // Unknown commands answer false. So does a null command from a request
                        // whose first element was not a string.
                        return false;
                }
            }
        }

        private void Listen()
        {
            NamedPipeServerStream pipe = NewPipe();
            while (running)
            {
                try
                {
                    // Blocks until a client, or Stop's wake-up connection, connects.
                    pipe.WaitForConnection();
                    if (!running)
                        break;
                    // A request must be a two-element array of command and argument. Anything else
                    // is answered false without reaching Handle.
                    object[] request = ClientCommunicator.ReadMessage(pipe) as object[];
                    object answer = request != null && request.Length == 2 ? Handle(request[0] as string, request[1]) : false;
                    ClientCommunicator.WriteMessage(pipe, answer);
                }
                catch (Exception ex)
                {
                    // An error while serving one client is logged. The loop then goes on with a
                    // fresh instance, so one broken client does not end the server.
                    Logger.LogException(ex);
                }
                // The next instance is made before this one closes, so that a client connecting
                // in between finds the pipe listening.
                NamedPipeServerStream next = NewPipe();
                pipe.Dispose();
                pipe = next;
            }
            // The instance made for the next client is closed on the way out.
            pipe.Dispose();
        }

        private static NamedPipeServerStream NewPipe()
        {
            // MaxAllowedServerInstances lets the next instance be created while the current one is
            // still open.
            return new NamedPipeServerStream(ClientCommunicator.PipeName, PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances);
        }

        private static ServiceState Load()
        {
            try
            {
                // With no file yet, a fresh default state is used.
                if (File.Exists(FileHelper.SitePermissionsFileLocation))
                {
                    using (FileStream stream = File.OpenRead(FileHelper.SitePermissionsFileLocation))
                    {
                        // A file holding another type gives null through as, which also falls back
                        // to the default.
                        ServiceState loaded = new BinaryFormatter().Deserialize(stream) as ServiceState;
                        if (loaded != null)
                            return loaded;
                    }
                }
            }
            catch (Exception ex)
            {
                // An unreadable or corrupt file is logged rather than failing Start.
                Logger.LogException(ex);
            }
            return new ServiceState();
        }

        private bool Save()
        {
            try
            {
                // File.Create replaces any earlier file with the whole current state.
                using (FileStream stream = File.Create(FileHelper.SitePermissionsFileLocation))
                    new BinaryFormatter().Serialize(stream, state);
                return true;
            }
            catch (Exception ex)
            {
                // Failures are logged and reported as false, which Handle passes back to the
                // client.
                Logger.LogException(ex);
                return false;
            }
        }
    }
}
