/*
 * Adds a plain description and object metadata to a report summary, both starting as new instances
 * through property initializers.
 */
using Brivitro.Public.Models.Public.v1.Common;

namespace Brivitro.Public.Models.Public.v1.Features.Reports.Responses;

public class DetailedReportResponse : SimpleReportResponse
{
    public DescriptionPlainResponse DescriptionPlain { get; init; } = new();

    public ObjectMetadataResponse Metadata { get; init; } = new();
}
