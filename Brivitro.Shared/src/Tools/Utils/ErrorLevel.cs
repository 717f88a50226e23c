/*
 * Three severity levels with explicit values, from Information at 0 to Error at 2.
 */
namespace Brivitro.Shared.Tools.Utils
{
    public enum ErrorLevel
    {
        Information = 0,
        Warning = 1,
        Error = 2
    }
}
