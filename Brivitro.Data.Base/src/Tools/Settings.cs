/*
 * Holds the constant MAX_CF_NUMBER, 100. Being const, its value is compiled into the code that
 * uses it.
 */
namespace Brivitro.Data.Base.Tools
{
    public static class Settings
    {
        public const int MAX_CF_NUMBER = 100;
    }
}
