/*
 * Supplies the shared forms' texts through properties. Each property looks up the resource string
 * of its own name through a single ResourceManager over the embedded Messages resources.
 */
namespace SoltaLor.SharedNet20.Properties
{
    /// <summary>The messages of the shared forms, read from Messages.resx.</summary>
    internal static class Messages
    {
        private static System.Resources.ResourceManager resourceManager;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // The manager is created on the first access and reused for every later lookup.
                if (resourceManager == null)
                    resourceManager = new System.Resources.ResourceManager("SoltaLor.SharedNet20.Properties.Messages", typeof(Messages).Assembly);
                return resourceManager;
            }
        }

        /// <summary>
        /// Each property returns the string for the current UI culture, or null when the resources
        /// have no entry with that name.
        /// </summary>
        internal static string ERROR_OPENING_LINK { get { return ResourceManager.GetString("ERROR_OPENING_LINK"); } }
        internal static string INFO_EXCEPTION_REPORTED { get { return ResourceManager.GetString("INFO_EXCEPTION_REPORTED"); } }
        internal static string ERROR_EXCEPTION_REPORTING { get { return ResourceManager.GetString("ERROR_EXCEPTION_REPORTING"); } }
        internal static string INFO_EXCEPTION_SAVED { get { return ResourceManager.GetString("INFO_EXCEPTION_SAVED"); } }
        internal static string ERROR_EXCEPTION_SAVING { get { return ResourceManager.GetString("ERROR_EXCEPTION_SAVING"); } }
        internal static string QUESTION_EXCEPTION_SEND { get { return ResourceManager.GetString("QUESTION_EXCEPTION_SEND"); } }
        internal static string INFO_EXCEPTION_COPIED { get { return ResourceManager.GetString("INFO_EXCEPTION_COPIED"); } }
        internal static string ERROR_EXCEPTION_COPYING { get { return ResourceManager.GetString("ERROR_EXCEPTION_COPYING"); } }
    }
}
