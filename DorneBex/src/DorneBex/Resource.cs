namespace DorneBex.Resource
{
    /// <summary>Font families the system button draws its glyphs with.</summary>
    public static class FontNames
    {
        public const string Tahoma_Bold_20 = "Tahoma";
        public const string Comic_Sans_MS_Bold_12 = "Comic Sans MS";
    }
}

namespace tResources
{
    /// <summary>Captions of the time selector's context menu (matched by text, so distinct).</summary>
    public static class Strings
    {
        public const string Time_Selector_Context_Menu_Check_All = "Check All";
        public const string Time_Selector_Context_Menu_UnCheck_All = "Uncheck All";
    }
}
