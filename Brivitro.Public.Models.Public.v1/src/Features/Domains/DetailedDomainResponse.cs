/*
 * Extends the simple domain response with a plain description and metadata.
 */
using Brivitro.Public.Models.Public.v1.Common;

namespace Brivitro.Public.Models.Public.v1.Features.Domains;

public class DetailedDomainResponse : SimpleDomainResponse
{
    /// <summary>
    /// Both nested objects are created here, so they start non-null; DescriptionPlain can also be
    /// replaced later through its public setter.
    /// </summary>
    public DetailedDomainResponse()
    {
        DescriptionPlain = new DescriptionPlainResponse();
        Metadata = new MetadataResponse();
    }

    public DescriptionPlainResponse DescriptionPlain { get; set; }

    public MetadataResponse Metadata { get; init; }
}
