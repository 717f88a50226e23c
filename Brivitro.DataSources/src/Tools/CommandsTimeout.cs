/*
 * Holds one command timeout value, 120 by default, which any code in this assembly can change.
 */
namespace Brivitro.DataSources.Tools
{
    internal static class CommandsTimeout
    {
        public static int Timeout = 120;
    }
}
