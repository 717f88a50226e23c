namespace Brivitro.Persistence.Features._Global.Interfaces;

/// <summary>
/// Interface for retrieving database information such as timezone differences and current datetime.
/// </summary>
public interface IDatabaseInfoRepository
{
    /// <summary>
    /// Gets the timezone offset between the connected database and the local system time.
    /// </summary>
    /// <returns>The timezone offset between the connected database and the local system time.</returns>
    public TimeSpan GetDateTimeOffsetSpan();
    /// <summary>
    /// Gets the current datetime in the connected database.
    /// </summary>
    /// <returns>The current datetime in the connected database, with Kind set to Unspecified.</returns>
    public DateTime GetDatabaseDateTimeNow();

    /// <summary>
    /// Converts a DateTime to UTC by subtracting the database timezone offset.
    /// </summary>
    /// <param name="dateTime">The DateTime to convert.</param>
    /// <returns>The DateTime converted to UTC.</returns>
    public DateTime ConvertToUtc(DateTime dateTime);

    /// <summary>
    /// Gets the name of the current connected database.
    /// </summary>
    /// <returns>The name of the current database.</returns>
    public string GetDatabaseName();
}
