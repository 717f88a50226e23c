/*
 * Shapes a health check's status and optional error into the data dictionary the result reports.
 */
using System.Collections.Generic;

namespace Brivitro.HealthChecks.Checks.Database;

public class DatabaseHealthCheckData
{
    public required string Status { get; init; }
    public string? Error { get; init; }

    public Dictionary<string, object> ToDictionary()
    {
        Dictionary<string, object> data = new()
        {
            { nameof(Status).ToLower(), Status },
        };
        // A null Error adds no key, so only failures carry an error entry.
        if (Error != null)
        {
            data.Add(nameof(Error).ToLower(), Error);
        }
        return data;
    }
}
