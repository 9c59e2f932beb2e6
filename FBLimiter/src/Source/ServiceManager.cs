/*
 * Starts a Windows service by name and reports whether it reached Running within the given time.
 */
using System;
using System.ServiceProcess;

namespace FBLimiter.Source
{
    public class ServiceManager
    {
        /// <summary>
        /// Starts the given service and waits until it is running.
        /// </summary>
        public static bool StartService(string serviceName, int timeoutMilliseconds)
        {
            ServiceController service = new ServiceController(serviceName);
            try
            {
                TimeSpan timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds);
                service.Start();
                // If Running isn't reached in time, WaitForStatus throws, and the catch turns that
                // into false.
                service.WaitForStatus(ServiceControllerStatus.Running, timeout);
                return true;
            }
            catch
            {
                // Every exception, including an unknown service name or a failed Start call,
                // becomes false instead of propagating.
                return false;
            }
        }
    }
}
