/*
 * Extends the simple column response with a plain description and metadata, both null unless
 * assigned.
 */
using Brivitro.Public.Models.Public.v1.Common;

namespace Brivitro.Public.Models.Public.v1.Features.Columns.Responses;

public class DetailedColumnResponse : SimpleColumnResponse
{
    public DescriptionPlainResponse DescriptionPlain { get; init; }

    public MetadataResponse Metadata { get; init; }
}
