/*
 * Carries the outcome of an SMTP check and flattens its set properties into the data dictionary of
 * a health result.
 */
namespace Brivitro.HealthChecks.Checks.SMTP;

public class SmtpHealthCheckData
{
    public required string Status { get; init; }

    public string? Error { get; init; }

    public string? Host { get; init; }

    public int? Port { get; init; }

    public Dictionary<string, object> ToDictionary()
    {
        // Keys keep the case of the property names ("Status", "Error", "Host", "Port"), unlike the
        // lower-cased license and version data. Each optional entry appears only when it is
        // non-null.
        var dataDictionary = new Dictionary<string, object>
        {
            { nameof(Status), Status }
        };

        if (Error != null)
        {
            dataDictionary.Add(nameof(Error), Error);
        }

        if (Host != null)
        {
            dataDictionary.Add(nameof(Host), Host);
        }

        if (Port != null)
        {
            dataDictionary.Add(nameof(Port), Port);
        }

        return dataDictionary;
    }
}
