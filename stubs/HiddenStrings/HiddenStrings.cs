// Stand-ins for the obfuscator's hidden-string tables of the client (the tables themselves cannot
// be had). Each returns a placeholder that names the index, never the hidden text; the init call
// does nothing.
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

namespace CmD6QmcsgiPn76lhP6
{
    internal static class LSH1IvEDia2sKbWgPr
    {
        internal static string ySdEOnZ47(int index)
        {
            return "#" + index;
        }

        // The obfuscator's guard around the form's layout; it always lets it run.
        internal static bool VBqQNQAxQ(int index)
        {
            return true;
        }
    }
}

namespace sfUewudEDLAUf4FcJb
{
    internal static class PLK895t5HgchDsN3oJ
    {
        internal static void lp0gk1rT2v76Q()
        {
        }
    }
}
