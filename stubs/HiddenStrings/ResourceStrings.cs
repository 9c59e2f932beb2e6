// Stand-in for the obfuscator's hidden-string table of DorneBex (the table itself cannot be had).
// It returns a placeholder that names the index, never the hidden text.
namespace HiddenStrings
{
    internal static class ResourceStrings
    {
        internal static string GetString(int index)
        {
            return "#" + index;
        }
    }
}
