namespace FBLimiter.Controls
{
    /// <summary>
    /// User blocking step enumeration.
    /// </summary>
    public enum BlockerStep
    {
        /// <summary>
        /// Members take values 0 to 3 in declaration order; reordering changes them.
        /// </summary>
        Blocker,
        SiteList,
        TimeLock,
        DurationLock
    }
}
