// Stand-in for the obfuscator's hidden-string table of the service (the table itself cannot be
// had). It returns a placeholder that names the index, never the hidden text.
namespace ResourceStrings
{
    internal static class Texts
    {
        internal static string GetString(int index)
        {
            return "#" + index;
        }
    }
}
