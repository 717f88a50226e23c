namespace Brivitro.Repository.Services.SqlServer.Services;

public static class StringTrimExtensions
{
    /// <summary>
    /// The value without leading and trailing white space; null stays null.
    /// </summary>
    public static string ToTrimmedString(this string value)
    {
        return value?.Trim();
    }
}
