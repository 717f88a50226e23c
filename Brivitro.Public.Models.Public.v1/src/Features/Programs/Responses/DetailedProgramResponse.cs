/*
 * Extends the simple program response with a plain description and object metadata.
 */
using Brivitro.Public.Models.Public.v1.Common;

namespace Brivitro.Public.Models.Public.v1.Features.Programs.Responses;

public class DetailedProgramResponse : SimpleProgramResponse
{
    /// <summary>
    /// Both nested objects are created here, so they start non-null; DescriptionPlain can also be
    /// replaced later through its public setter.
    /// </summary>
    public DetailedProgramResponse()
    {
        DescriptionPlain = new DescriptionPlainResponse();
        Metadata = new ObjectMetadataResponse();
    }

    public DescriptionPlainResponse DescriptionPlain { get; set; }

    public ObjectMetadataResponse Metadata { get; init; }
}
