// Stand-in for the obfuscator's hidden-string table of DorneBex (the table itself cannot be had).
// It returns a placeholder that names the index, never the hidden text.
namespace Resources2
{
    internal static class ResourceStrings
    {
        internal static string dp(int index)
        {
            return "#" + index;
        }
    }
}
