/*
 * Checks the background service, its logger and the permission store it serves to the client. The
 * service is started and stopped through its protected OnStart and OnStop, or through the
 * MainServiceController singleton. Separate ClientCommunicator instances send and read state;
 * GetOptions returns null and SendOptions returns false when nothing is serving. Permissions sent
 * before a stop and restart are read back afterwards, and SitePermissions.Update is traced with
 * fixed clock values.
 */
using System;
using System.IO;
using ACProtector.Controllers;
using FBLimiterShared.Helpers;
using FBLimiterShared.Source;
using Xunit;

namespace FBLimiter.Tests
{
    [Collection(InstalledClient.Name)]
    public class ServiceTests
    {
        [Fact]
        public void ServiceStartsServesAndStopsAsServiceBaseRunDrivesIt()
        {
            string log = Path.Combine(Path.GetTempPath(), "acprotector-test.log");
            File.Delete(log);
            // Points the logger at a fresh temp file before the service starts, so the start and
            // stop lines can be read back.
            Logger.Initialize(Path.GetTempPath(), "acprotector-test.log");
            var service = new ACProtector.ACProtector();
            Assert.Equal("ACProtector", service.ServiceName);

            // OnStart is protected, so it is invoked through reflection with an empty argument
            // array.
            Ui.Call(service, "OnStart", new object[] { new string[0] });
            Assert.NotNull(new ClientCommunicator().GetOptions());
            Ui.Call(service, "OnStop");

            // After OnStop nothing answers, so GetOptions is expected to return null.
            Assert.Null(new ClientCommunicator().GetOptions());
            string text = File.ReadAllText(log);
            Assert.Contains("Service starting", text);
            Assert.Contains("Service stopping", text);
        }

        [Fact]
        public void LoggerWritesTimeStampedLinesOnlyOnceInitialized()
        {
            string folder = Path.Combine(Path.GetTempPath(), "logger-test-" + Guid.NewGuid());
            // After this one-argument Initialize, logging must not create the folder; the
            // two-argument form below does.
            Logger.Initialize(Path.Combine(folder, "never.log"));
            Logger.LogNotice("lost");
            Assert.False(Directory.Exists(folder));

            Logger.Initialize(folder, "a.log");
            Logger.LogNotice("1 of 2");
            Logger.LogException(new InvalidOperationException("broken"));
            string[] lines = File.ReadAllLines(Path.Combine(folder, "a.log"));
            // Initialize writes the first, time-stamped line itself, before the two entries logged
            // here.
            Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d NOTICE Log started", lines[0]);
            Assert.EndsWith("NOTICE 1 of 2", lines[1]);
            Assert.Contains("ERROR System.InvalidOperationException: broken", lines[2]);
        }

        [Fact]
        public void ClientAndServiceKeepThePermissionsOverThePipeAndARestart()
        {
            MainServiceController controller = MainServiceController.Instance;
            controller.Start();
            try
            {
                SitePermissions sp = new ClientCommunicator().GetOptions();
                SitePermissionOptions youtube = sp.GetPermissionForSite("youtube.com", PermissionType.Simple);
                youtube.SimpleLockEnabled = youtube.LockedState = true;
                SitePermissionOptions facebook = sp.GetPermissionForSite("facebook.com", PermissionType.Total);
                facebook.TotalLockRemainingTime = 120;
                facebook.ModificationTime = DateTime.Now;
                facebook.LockedState = true;
                Assert.True(new ClientCommunicator().SendOptions(sp));
                Assert.True(new ClientCommunicator().SendExpiratonDate(new DateTime(2027, 1, 2)));

                // Restarting the controller checks that the sent permissions and the expiration
                // date survive a restart.
                controller.Stop();
                controller.Start();

                SitePermissions read = new ClientCommunicator().GetOptions();
                Assert.True(read.GetLockState("youtube.com", PermissionType.Simple));
                Assert.False(read.GetLockState("facebook.com", PermissionType.Simple));
                Assert.True(read.GetLockState("facebook.com", PermissionType.Total));
                // Some of the 120 seconds may pass during the restart, so any value from 110 to
                // 120 is accepted.
                Assert.InRange(read.GetPermissionForSite("facebook.com", PermissionType.Total).TotalLockRemainingTime, 110, 120);
                Assert.Equal(new DateTime(2027, 1, 2), controller.ExpirationDate);

                // Unlocks the simple permission again, so the stored permissions are not left
                // locked.
                read.GetPermissionForSite("youtube.com", PermissionType.Simple).LockedState = false;
                Assert.True(new ClientCommunicator().SendOptions(read));
            }
            finally
            {
                controller.Stop();
            }
            // Once the controller is stopped, requests fail: GetOptions gives null and SendOptions
            // gives false.
            Assert.Null(new ClientCommunicator().GetOptions());
            Assert.False(new ClientCommunicator().SendOptions(new SitePermissions()));
        }

        [Fact]
        public void LockStatesFollowTheirRules()
        {
            SitePermissions sp = new SitePermissions();
            DateTime start = new DateTime(2026, 12, 14, 10, 0, 0); // a Monday
            SitePermissionOptions total = sp.GetPermissionForSite("facebook.com", PermissionType.Total);
            total.TotalLockRemainingTime = 120;
            total.ModificationTime = start;
            total.LockedState = true;

            // Update counts the time since ModificationTime: 60 seconds after start, 120 − 60
            // leaves 60 and the lock holds.
            sp.Update(start.AddSeconds(60));
            Assert.Equal(60, total.TotalLockRemainingTime);
            Assert.True(sp.GetLockState("facebook.com", PermissionType.Total));
            // At 150 seconds the elapsed time is more than what is left, so the remaining time is
            // expected to stop at 0 rather than go negative, and the total lock clears.
            sp.Update(start.AddSeconds(150));
            Assert.Equal(0, total.TotalLockRemainingTime);
            Assert.False(sp.GetLockState("facebook.com", PermissionType.Total));

            // The asserts imply that day 0 is Monday and each slot is half an hour: slot 21 covers
            // 10:30 to 11:00, so start plus 30 minutes is locked and start plus 60 minutes (slot
            // 22) is not; slot 47 of day 6 covers Sunday 23:30 to midnight.
            sp.GetPermissionForSite("youtube.com", PermissionType.Time).TimeChart[0, 21] = true;
            sp.GetPermissionForSite("youtube.com", PermissionType.Time).TimeChart[6, 47] = true;
            Assert.True(sp.GetTimeLockEnabled("youtube.com", start.AddMinutes(30)));
            Assert.False(sp.GetTimeLockEnabled("youtube.com", start.AddMinutes(60)));
            Assert.True(sp.GetTimeLockEnabled("youtube.com", new DateTime(2026, 12, 20, 23, 59, 0)));
            // An Update at 10:45 falls in slot 21, so it sets the time lock for the site whose
            // chart covers that slot, and the other site stays unlocked.
            sp.Update(start.AddMinutes(45));
            Assert.True(sp.GetLockState("youtube.com", PermissionType.Time));
            Assert.False(sp.GetLockState("facebook.com", PermissionType.Time));

            // An unknown site has no permission entry, and lock queries on it return false instead
            // of failing.
            Assert.Null(sp.GetPermissionForSite("example.com", PermissionType.Simple));
            Assert.False(sp.GetLockState("example.com", PermissionType.Simple));
            Assert.False(sp.GetTimeLockEnabled("example.com", start));
        }
    }
}
