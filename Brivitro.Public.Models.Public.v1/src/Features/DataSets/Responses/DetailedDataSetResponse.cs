/*
 * Extends the simple data set response with a plain description and object metadata.
 */
using Brivitro.Public.Models.Public.v1.Common;

namespace Brivitro.Public.Models.Public.v1.Features.DataSets.Responses;

public class DetailedDataSetResponse : SimpleDataSetResponse
{
    /// <summary>
    /// The constructor fills both nested objects, so they are non-null unless an object initializer
    /// later assigns null.
    /// </summary>
    public DetailedDataSetResponse()
    {
        DescriptionPlain = new DescriptionPlainResponse();
        Metadata = new ObjectMetadataResponse();
    }

    public DescriptionPlainResponse DescriptionPlain { get; init; }

    public ObjectMetadataResponse Metadata { get; init; }
}
