/*
 * Summary of a report: id, schema, name, title, object type and subtype, and a ReportingId.
 */
namespace Brivitro.Public.Models.Public.v1.Features.Reports.Responses;

public class SimpleReportResponse
{
    public int Id { get; init; }

    public string Schema { get; init; }

    public string Name { get; init; }

    public string Title { get; init; }

    public string ObjectType { get; init; }

    public string SubType { get; init; }

    public int ReportingId { get; init; }

    /// <summary>
    /// Properties has no initializer and stays null unless set.
    /// </summary>
    public ReportProperties Properties { get; init; }
}
