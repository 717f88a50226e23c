/*
 * Report attributes: definition, embed and plain URLs held as strings, language, location, status
 * and source, all init-only.
 */
namespace Brivitro.Public.Models.Public.v1.Features.Reports;

public class ReportProperties
{
    public string Definition { get; init; }

    public string EmbedUrl { get; init; }

    public string Url { get; init; }

    public string Language { get; init; }

    public string Location { get; init; }

    public string Status { get; init; }

    public string Source { get; init; }
}
