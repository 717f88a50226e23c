/*
 * Turns a stored relationship between two glossary terms into a DTO seen from one end. Destination
 * methods point at the destination term and pass false to the type builder, and source methods
 * point at the source term and pass true. The diagram variants leave out the Comment. Each call
 * builds a new DTO and also stores it in result, so the field only holds the most recent one.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Builders;
using Brivitro.Repository.Services.Features.GlossaryEntries.Builders;
using Brivitro.Repository.Services.Features.GlossaryEntriesRelationships.DTO;

namespace Brivitro.Repository.Services.Features.GlossaryEntriesRelationships.Builders;

public class GlossaryTermRelationshipsDTOBuilder
{
    private readonly GlossaryEntryRelationshipTypeDTOBuilder typeBuilder;
    private GlossaryEntryRelationshipDTO result;

    public GlossaryTermRelationshipsDTOBuilder()
    {
        typeBuilder = new GlossaryEntryRelationshipTypeDTOBuilder();
    }

    public GlossaryEntryRelationshipDTO BuildDestination(GlossaryTermRelationships data)
    {
        // The related entry carries only base data from SetBaseData; a null DestinationTerm gives
        // an empty entry DTO rather than null.
        result = new GlossaryEntryRelationshipDTO
        {
            Id = data.RelationshipId,
            RelatedGlossaryEntryId = data.DestinationTermId,
            RelatedGlossaryEntry = new GlossaryEntryDTOBuilder().SetBaseData(data.DestinationTerm).Build(),
            TypeId = data.TypeId,
            Type = typeBuilder.Build(data.Type, false),
            Comment = new PlainDescriptionDTOBuilder().JoinPlainDescription(data.Description, condition: true).PlainDescription,
        };

        return result;
    }

    public GlossaryEntryRelationshipDTO BuildDiagramDestination(GlossaryTermRelationships data)
    {
        // Same as BuildDestination but without a Comment, which keeps diagram payloads smaller.
        result = new GlossaryEntryRelationshipDTO
        {
            Id = data.RelationshipId,
            RelatedGlossaryEntryId = data.DestinationTermId,
            RelatedGlossaryEntry = new GlossaryEntryDTOBuilder().SetBaseData(data.DestinationTerm).Build(),
            TypeId = data.TypeId,
            Type = typeBuilder.Build(data.Type, false),
        };

        return result;
    }

    public GlossaryEntryRelationshipDTO BuildDiagramSource(GlossaryTermRelationships data)
    {
        // Uses the source side of the relationship and passes true to the type builder, matching
        // BuildSource but without a Comment.
        result = new GlossaryEntryRelationshipDTO
        {
            Id = data.RelationshipId,
            RelatedGlossaryEntryId = data.SourceTermId,
            RelatedGlossaryEntry = new GlossaryEntryDTOBuilder().SetBaseData(data.SourceTerm).Build(),
            TypeId = data.TypeId,
            Type = typeBuilder.Build(data.Type, true),
        };

        return result;
    }

    public GlossaryEntryRelationshipDTO BuildSource(GlossaryTermRelationships data)
    {
        // The mirror of BuildDestination: the related entry is the source term, and the type is
        // built with true.
        result = new GlossaryEntryRelationshipDTO
        {
            Id = data.RelationshipId,
            RelatedGlossaryEntryId = data.SourceTermId,
            RelatedGlossaryEntry = new GlossaryEntryDTOBuilder().SetBaseData(data.SourceTerm).Build(),
            TypeId = data.TypeId,
            Type = typeBuilder.Build(data.Type, true),
            Comment = new PlainDescriptionDTOBuilder().JoinPlainDescription(data.Description, condition: true).PlainDescription,
        };

        return result;
    }
}
