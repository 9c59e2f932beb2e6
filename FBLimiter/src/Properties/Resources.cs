/*
 * Gives the client's icon and bitmaps by name. The first read of ResourceManager makes one manager
 * for the embedded "FBLimiter.Properties.Resources" set of this assembly and keeps it in
 * resourceMan. Every property then asks that manager for its own key and casts the result to Icon
 * or Bitmap. Nothing is kept per image, so each property read goes back to the manager. The
 * dialogs use RegisterDialogBackground and LoginDialogBackground as backgrounds and as the picture
 * passed to Shared.GetRegion, and fblimiter as the window icon.
 */
namespace FBLimiter.Properties
{
    /// <summary>
    /// The client's images and icon, read from Resources.resx. The art is missing: each image
    /// is a blank placeholder of the size its form lays out with.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Kept once made, so later reads reuse the same manager and the resource sets it has
        /// already loaded instead of building a new lookup each time.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// The base name must match the root name of the embedded resources. If it does not, the
        /// first GetObject call throws MissingManifestResourceException instead of returning null,
        /// and every property below fails the same way.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // ReferenceEquals tests the field for null without any == overload; only the first
                // read finds it empty and fills it.
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("FBLimiter.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// GetObject matches keys by exact, case-sensitive name. If a key is absent it returns
        /// null, the cast lets that through, and a caller such as a form's Icon setter gets null
        /// rather than an exception. An entry of another type makes the cast throw
        /// InvalidCastException.
        /// </summary>
        internal static global::System.Drawing.Icon fblimiter
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("fblimiter"); }
        }

        /// <summary>
        /// The About images use two suffix schemes: AboutButton, AboutButtonDown and
        /// AboutButtonOver here, and AboutDisabled, AboutNormal and AboutOver below. Each is its
        /// own entry, so when one is added or renamed, its key string and its resx entry must be
        /// changed together.
        /// </summary>
        internal static global::System.Drawing.Bitmap AboutButton
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AboutButton"); }
        }

        internal static global::System.Drawing.Bitmap AboutButtonDown
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AboutButtonDown"); }
        }

        internal static global::System.Drawing.Bitmap AboutButtonOver
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AboutButtonOver"); }
        }

        internal static global::System.Drawing.Bitmap AboutDisabled
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AboutDisabled"); }
        }

        internal static global::System.Drawing.Bitmap AboutNormal
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AboutNormal"); }
        }

        internal static global::System.Drawing.Bitmap AboutOver
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AboutOver"); }
        }

        /// <summary>
        /// The AccountSettings keys put an underscore before the suffix, unlike the other images.
        /// The key string, not the property name, decides what is loaded.
        /// </summary>
        internal static global::System.Drawing.Bitmap AccountSettings_Disabled
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AccountSettings_Disabled"); }
        }

        internal static global::System.Drawing.Bitmap AccountSettings_Normal
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AccountSettings_Normal"); }
        }

        internal static global::System.Drawing.Bitmap AccountSettings_Over
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AccountSettings_Over"); }
        }

        /// <summary>
        /// ActivateProButton has no Disabled entry, like AdminSettingsButton, PurchaseButton and
        /// the category images; a caller that wants one has no key to read.
        /// </summary>
        internal static global::System.Drawing.Bitmap ActivateProButton
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ActivateProButton"); }
        }

        internal static global::System.Drawing.Bitmap ActivateProButtonDown
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ActivateProButtonDown"); }
        }

        internal static global::System.Drawing.Bitmap ActivateProButtonOver
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ActivateProButtonOver"); }
        }

        internal static global::System.Drawing.Bitmap AdminSettingsButton
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AdminSettingsButton"); }
        }

        internal static global::System.Drawing.Bitmap AdminSettingsButtonDown
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AdminSettingsButtonDown"); }
        }

        internal static global::System.Drawing.Bitmap AdminSettingsButtonOver
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AdminSettingsButtonOver"); }
        }

        /// <summary>
        /// These keys spell FaceBook with a capital B, while the tab key below is FacebookTab.
        /// Lookups are case-sensitive, so each string must match its resx entry exactly.
        /// </summary>
        internal static global::System.Drawing.Bitmap FaceBookDisabled
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("FaceBookDisabled"); }
        }

        internal static global::System.Drawing.Bitmap FaceBookNormal
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("FaceBookNormal"); }
        }

        internal static global::System.Drawing.Bitmap FaceBookOver
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("FaceBookOver"); }
        }

        internal static global::System.Drawing.Bitmap FacebookTab
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("FacebookTab"); }
        }

        /// <summary>
        /// The lock button has two parallel sets, LockButton and LockButtonLocked. Each has a
        /// plain, a Disabled, a Down and an Over key, eight entries in all.
        /// </summary>
        internal static global::System.Drawing.Bitmap LockButton
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("LockButton"); }
        }

        internal static global::System.Drawing.Bitmap LockButtonDisabled
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("LockButtonDisabled"); }
        }

        internal static global::System.Drawing.Bitmap LockButtonDown
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("LockButtonDown"); }
        }

        internal static global::System.Drawing.Bitmap LockButtonLocked
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("LockButtonLocked"); }
        }

        internal static global::System.Drawing.Bitmap LockButtonLockedDisabled
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("LockButtonLockedDisabled"); }
        }

        internal static global::System.Drawing.Bitmap LockButtonLockedDown
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("LockButtonLockedDown"); }
        }

        internal static global::System.Drawing.Bitmap LockButtonLockedOver
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("LockButtonLockedOver"); }
        }

        internal static global::System.Drawing.Bitmap LockButtonOver
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("LockButtonOver"); }
        }

        /// <summary>
        /// SplashForm and TotalLockTimeSelectForm both use this as their background.
        /// TotalLockTimeSelectForm also passes it with the lime key colour to Shared.GetRegion for
        /// its Region, so a change to this picture reaches that window's shape too.
        /// </summary>
        internal static global::System.Drawing.Bitmap LoginDialogBackground
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("LoginDialogBackground"); }
        }

        internal static global::System.Drawing.Bitmap MainDialogBackground
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("MainDialogBackground"); }
        }

        /// <summary>
        /// MusicCategory and SocialCategory each have four keys: plain, Checked, Down and Over.
        /// </summary>
        internal static global::System.Drawing.Bitmap MusicCategory
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("MusicCategory"); }
        }

        internal static global::System.Drawing.Bitmap MusicCategoryChecked
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("MusicCategoryChecked"); }
        }

        internal static global::System.Drawing.Bitmap MusicCategoryDown
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("MusicCategoryDown"); }
        }

        internal static global::System.Drawing.Bitmap MusicCategoryOver
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("MusicCategoryOver"); }
        }

        internal static global::System.Drawing.Bitmap PurchaseButton
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("PurchaseButton"); }
        }

        internal static global::System.Drawing.Bitmap PurchaseButtonDown
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("PurchaseButtonDown"); }
        }

        internal static global::System.Drawing.Bitmap PurchaseButtonOver
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("PurchaseButtonOver"); }
        }

        /// <summary>
        /// RegisterForm and TrialForm both use this, as background and as the picture
        /// Shared.GetRegion is given for the Region, so a change to it reaches both windows at
        /// once.
        /// </summary>
        internal static global::System.Drawing.Bitmap RegisterDialogBackground
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("RegisterDialogBackground"); }
        }

        internal static global::System.Drawing.Bitmap SocialCategory
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("SocialCategory"); }
        }

        internal static global::System.Drawing.Bitmap SocialCategoryChecked
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("SocialCategoryChecked"); }
        }

        internal static global::System.Drawing.Bitmap SocialCategoryDown
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("SocialCategoryDown"); }
        }

        internal static global::System.Drawing.Bitmap SocialCategoryOver
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("SocialCategoryOver"); }
        }

        /// <summary>
        /// TimeLock has plain, Disabled, Down and Over keys but no Checked one, unlike TotalLock
        /// below.
        /// </summary>
        internal static global::System.Drawing.Bitmap TimeLock
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TimeLock"); }
        }

        internal static global::System.Drawing.Bitmap TimeLockDisabled
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TimeLockDisabled"); }
        }

        internal static global::System.Drawing.Bitmap TimeLockDown
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TimeLockDown"); }
        }

        internal static global::System.Drawing.Bitmap TimeLockOver
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TimeLockOver"); }
        }

        /// <summary>
        /// TotalLock is the largest set, with seven keys: plain, Down, Over and Disabled, plus
        /// Checked with its own Down and Over.
        /// </summary>
        internal static global::System.Drawing.Bitmap TotalLock
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TotalLock"); }
        }

        internal static global::System.Drawing.Bitmap TotalLockChecked
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TotalLockChecked"); }
        }

        internal static global::System.Drawing.Bitmap TotalLockCheckedDown
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TotalLockCheckedDown"); }
        }

        internal static global::System.Drawing.Bitmap TotalLockCheckedOver
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TotalLockCheckedOver"); }
        }

        internal static global::System.Drawing.Bitmap TotalLockDisabled
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TotalLockDisabled"); }
        }

        internal static global::System.Drawing.Bitmap TotalLockDown
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TotalLockDown"); }
        }

        internal static global::System.Drawing.Bitmap TotalLockOver
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TotalLockOver"); }
        }

        /// <summary>
        /// These keys capitalise the T, while the tab key is YoutubeTab. As with the FaceBook pair,
        /// each property's string must be kept as the resx spells it.
        /// </summary>
        internal static global::System.Drawing.Bitmap YouTubeDisabled
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("YouTubeDisabled"); }
        }

        internal static global::System.Drawing.Bitmap YouTubeNormal
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("YouTubeNormal"); }
        }

        internal static global::System.Drawing.Bitmap YouTubeOver
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("YouTubeOver"); }
        }

        internal static global::System.Drawing.Bitmap YoutubeTab
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("YoutubeTab"); }
        }
    }
}
