/*
 * Extends the basic area fields with a plain-text description object and creation and modification
 * metadata.
 */
using Brivitro.Public.Models.Public.v1.Common;

namespace Brivitro.Public.Models.Public.v1.Features.Areas;

public class DetailedAreaResponse : SimpleAreaResponse
{
    public DescriptionPlainResponse DescriptionPlain { get; init; }
    public MetadataResponse Metadata { get; init; }
}
