using System;
using System.Collections.Generic;

namespace FBLimiterShared.Source
{
    /// <summary>The three kinds of lock a site can have.</summary>
    public enum PermissionType
    {
        Simple,
        Total,
        Time
    }

    /// <summary>
    /// One lock of one site. TotalLockRemainingTime is in seconds; TimeChart has a cell per
    /// half hour of each day, days in the time selector's order (Monday first).
    /// </summary>
    [Serializable]
    public class SitePermissionOptions
    {
        public bool SimpleLockEnabled;
        public bool LockedState;
        public DateTime ModificationTime = DateTime.Now;
        public int TotalLockRemainingTime;
        public bool[,] TimeChart = new bool[7, 48];
    }

    /// <summary>
    /// The locks of the sites the client manages (facebook.com and youtube.com), each with a
    /// simple, a total and a time lock.
    /// </summary>
    [Serializable]
    public class SitePermissions
    {
        public static readonly string[] Sites = { "facebook.com", "youtube.com" };

        private readonly Dictionary<string, Dictionary<PermissionType, SitePermissionOptions>> sites = new Dictionary<string, Dictionary<PermissionType, SitePermissionOptions>>();

        public SitePermissions()
        {
            foreach (string site in Sites)
            {
                Dictionary<PermissionType, SitePermissionOptions> locks = new Dictionary<PermissionType, SitePermissionOptions>();
                foreach (PermissionType type in Enum.GetValues(typeof(PermissionType)))
                    locks[type] = new SitePermissionOptions();
                sites[site] = locks;
            }
        }

        /// <returns>The lock of that kind for the site, or null for a site without entry.</returns>
        public SitePermissionOptions GetPermissionForSite(string site, PermissionType type)
        {
            Dictionary<PermissionType, SitePermissionOptions> locks;
            return site != null && sites.TryGetValue(site, out locks) ? locks[type] : null;
        }

        public bool GetLockState(string site, PermissionType type)
        {
            SitePermissionOptions options = GetPermissionForSite(site, type);
            return options != null && options.LockedState;
        }

        /// <summary>Whether the site's time chart locks the half hour of that moment.</summary>
        public bool GetTimeLockEnabled(string site, DateTime time)
        {
            SitePermissionOptions options = GetPermissionForSite(site, PermissionType.Time);
            int day = ((int)time.DayOfWeek + 6) % 7;
            return options != null && options.TimeChart[day, time.Hour * 2 + time.Minute / 30];
        }

        /// <summary>
        /// Brings the locks to the given moment: a total lock runs down by the time passed since
        /// it was last brought up to date and ends when spent; a time lock follows the chart.
        /// </summary>
        public void Update(DateTime now)
        {
            foreach (string site in sites.Keys)
            {
                SitePermissionOptions total = GetPermissionForSite(site, PermissionType.Total);
                if (total.LockedState)
                {
                    int passed = (int)Math.Max(0, (now - total.ModificationTime).TotalSeconds);
                    total.TotalLockRemainingTime = Math.Max(0, total.TotalLockRemainingTime - passed);
                    total.ModificationTime = total.ModificationTime.AddSeconds(passed);
                    total.LockedState = total.TotalLockRemainingTime > 0;
                }
                GetPermissionForSite(site, PermissionType.Time).LockedState = GetTimeLockEnabled(site, now);
            }
        }
    }
}
