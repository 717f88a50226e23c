/*
 * Lets callers obtain a user login string without depending on how it is produced.
 */
namespace Brivitro.Data.Base.Tools
{
    public interface ILoginStrategy
    {
        string GetUserLogin();
    }
}
