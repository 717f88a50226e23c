/*
 * Extends a glossary entry summary with its parent entry, plain description and metadata.
 */
using Brivitro.Public.Models.Public.v1.Common;

namespace Brivitro.Public.Models.Public.v1.Features.GlossaryEntries;

public class DetailedGlossaryEntryResponse : SimpleGlossaryEntryResponse
{
    public DetailedGlossaryEntryResponse()
    {
        DescriptionPlain = new DescriptionPlainResponse();
        Metadata = new MetadataResponse();
        // Parent starts as a new SimpleGlossaryEntryResponse (Id 0, Title null), so an entry
        // without a parent still has a Parent object unless an initializer replaces it; the
        // nullable ParentId on the base class is the member that can be null.
        Parent = new SimpleGlossaryEntryResponse();
    }

    public SimpleGlossaryEntryResponse Parent { get; init; }
    
    public DescriptionPlainResponse DescriptionPlain { get; init; }

    public MetadataResponse Metadata { get; init; }
}
