// Stand-ins for the obfuscator's hidden-string tables of the client (the tables themselves cannot
// be had). Each returns a placeholder that names the index, never the hidden text.
namespace MemoryPatching
{
    internal static class MemoryPatcher
    {
        internal static string DecryptString(int index)
        {
            return "#" + index;
        }
    }
}

namespace HiddenStrings
{
    internal static class StringTable
    {
        internal static string GetString(int index)
        {
            return "#" + index;
        }
    }
}
