/*
 * Changes only the start type of an installed Windows service through the Service Control Manager
 * API and leaves its other settings as they are. SetStartMode opens the manager, then opens the
 * named service with query and change rights, then calls ChangeServiceConfig with the no-change
 * marker or null for every other field. Each failure is raised as an ExternalException, and the
 * Win32 error text is included only when the final call fails.
 */
using System;
using System.Runtime.InteropServices;
using System.ServiceProcess;

namespace NativeServiceControl
{
    class ServiceControlNative
    {
        #region Native methods

        /// <summary>
        /// Marker value that tells ChangeServiceConfig to keep the current setting of a numeric
        /// field.
        /// </summary>
        private const uint SERVICE_NO_CHANGE = 0xFFFFFFFF;
        private const uint SERVICE_QUERY_CONFIG = 0x00000001;
        private const uint SERVICE_CHANGE_CONFIG = 0x00000002;
        private const uint SC_MANAGER_ALL_ACCESS = 0xf003f;

        // http://msdn.microsoft.com/en-us/library/windows/desktop/ms681987.aspx
        // http://msdn.microsoft.com/en-us/library/windows/desktop/ms684930.aspx
        [DllImport("advapi32.dll", EntryPoint = "ChangeServiceConfig", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool ChangeServiceConfig(
                     IntPtr hService,
                     uint nServiceType,
                     uint nStartType,
                     uint nErrorControl,
                     string lpBinaryPathName,
                     string lpLoadOrderGroup,
                     IntPtr lpdwTagId,
                     [In] char[] lpDependencies,
                     string lpServiceStartName,
                     string lpPassword,
                     string lpDisplayName);

        // http://msdn.microsoft.com/en-us/library/windows/desktop/ms684919.aspx
        [DllImport("advapi32.dll", EntryPoint = "OpenSCManagerW", ExactSpelling = true, SetLastError = true, CharSet = CharSet.Unicode)]
        public static extern IntPtr OpenSCManager(string lpMachineName, string lpDatabaseName, uint dwAccess);

        // http://msdn.microsoft.com/en-us/library/windows/desktop/ms684932.aspx
        [DllImport("advapi32.dll", EntryPoint = "OpenService", SetLastError = true, CharSet = CharSet.Auto)]
        static extern IntPtr OpenService(IntPtr hSCManager, string lpServiceName, uint dwAccess);

        #endregion

        /// <summary>
        /// The numeric value of ServiceStartMode is passed straight through as the Win32 start
        /// type; for example, Automatic is 2, Manual is 3 and Disabled is 4, which match the SCM
        /// codes.
        /// </summary>
        public static void SetStartMode(ServiceController svcController, ServiceStartMode mode)
        {
            var scManagerHandle = OpenSCManager(null, null, SC_MANAGER_ALL_ACCESS);
            if (scManagerHandle == IntPtr.Zero)
            {
                throw new ExternalException("Open Service Manager Error");
            }

            // Uses the service's internal name, not its display name.
            var serviceHandle = OpenService(
                scManagerHandle,
                svcController.ServiceName,
                SERVICE_QUERY_CONFIG | SERVICE_CHANGE_CONFIG);

            if (serviceHandle == IntPtr.Zero)
            {
                throw new ExternalException("Open Service Error");
            }

            // Null strings and null dependencies leave those settings unchanged.
            var result = ChangeServiceConfig(
                serviceHandle,
                SERVICE_NO_CHANGE,
                (uint)mode,
                SERVICE_NO_CHANGE,
                null,
                null,
                IntPtr.Zero,
                null,
                null,
                null,
                null);

            if (!result)
            {
                // Read immediately after the call, because SetLastError captures the error for
                // this P/Invoke.
                int nError = Marshal.GetLastWin32Error();
                var win32Exception = new System.ComponentModel.Win32Exception(nError);
                throw new ExternalException("Could not change service start type: "
                            + win32Exception.Message);
            }
        }
    }
}
