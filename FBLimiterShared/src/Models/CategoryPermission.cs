using System;
using System.Collections.Generic;

namespace FBLimiterShared.Models.Permission
{
    /// <summary>What one category may use: a daily allowance and a weekly time chart.</summary>
    [Serializable]
    public class CategoryPermission
    {
        public DurationPermissions DurationPermissions = new DurationPermissions();
        public TimeLockPermissions TimeLockPermissions = new TimeLockPermissions();
    }

    /// <summary>The daily allowance and what was spent of it today, in minutes.</summary>
    [Serializable]
    public class DurationPermissions
    {
        public int DailyAllowedUsage;
        public int DailySpent;
    }

    /// <summary>The weekly chart: 7 days of 48 half hours, a non-zero byte locks the half hour.</summary>
    [Serializable]
    public class TimeLockPermissions
    {
        public List<byte[]> TimeSettings = new List<byte[]>();

        public TimeLockPermissions()
        {
            for (int day = 0; day < 7; day++)
                TimeSettings.Add(new byte[48]);
        }
    }
}
