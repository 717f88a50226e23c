/*
 * Turns one relationship type row into a DTO as seen from either end of a relationship, with
 * metadata added through one MetadataJoinMethod that the constructor creates and every Build call
 * reuses.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.GlossaryEntriesRelationships.DTO;
using static Brivitro.Repository.Services.JoinDefinitions.BaseObjectJoins;
using Brivitro.Repository.Services.JoinMethods;

namespace Brivitro.Repository.Services.Features.GlossaryEntriesRelationships.Builders;

public class GlossaryEntryRelationshipTypeDTOBuilder
{
    private readonly MetadataJoinMethod metadataJoin;
    /// <summary>
    /// Holds only the most recent Build output; each call replaces it.
    /// </summary>
    private GlossaryEntryRelationshipTypeDTO result;

    public GlossaryEntryRelationshipTypeDTOBuilder()
    {
        metadataJoin = new MetadataJoinMethod();
    }

    /// <summary>
    /// isReversed chooses TitleReverse and SortReverse over Title and Sort; the other fields do not
    /// change with direction.
    /// </summary>
    public GlossaryEntryRelationshipTypeDTO Build(GlossaryTermRelationshipTypes data, bool isReversed)
    {
        // Each call creates a new DTO, so results returned earlier are not changed by later
        // builds; Metadata is filled from the Metadata join alone.
        result = new GlossaryEntryRelationshipTypeDTO
        {
            Id = data.TypeId,
            Title = isReversed ? data.TitleReverse : data.Title,
            IsSymmetrical = data.IsSymmetrical,
            IsReversed = isReversed,
            Metadata = metadataJoin.JoinMetadata<ObjectsJoins>(data, new[] { ObjectsJoins.Metadata }),
            Sort = isReversed ? data.SortReverse : data.Sort,
            Code = data.Code,
        };

        return result;
    }
}
