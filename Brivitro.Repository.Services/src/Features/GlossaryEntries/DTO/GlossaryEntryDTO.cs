/*
 * Holds the full read model of one glossary entry: its glossary, type, optional parent,
 * relationships, linked data assets, lookups and containers, custom fields, description, metadata,
 * rating, AI description, workflow status, permissions and badges.
 */
using Brivitro.Application.Common.Models;
using Brivitro.Application.Features.CustomFields.Models;
using Brivitro.Application.Features.Workflows.Interfaces;
using Brivitro.CommonModels.Models.Features.DataSources;
using Brivitro.Persistence.Features.Badges.Models;
using Brivitro.Persistence.Features.Workflows.Models;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.AI.DTO;
using Brivitro.Repository.Services.Features.Feedback.DTO;
using Brivitro.Repository.Services.Features.GlossaryEntriesRelationships.DTO;
using Brivitro.Repository.Services.Features.GlossaryTermType.DTO;
using Brivitro.Repository.Services.Features.InformationArchitecture.LinkedContainers.Interfaces;
using Brivitro.Repository.Services.Features.InformationArchitecture.LinkedDomainArea.Models.DTO;
using Brivitro.Repository.Services.Features.Lookups.DTO;

namespace Brivitro.Repository.Services.Features.GlossaryEntries.DTO;

/// <summary>
/// Implementing the two interfaces lets code written against them take this DTO alongside other
/// entity DTOs.
/// </summary>
public class GlossaryEntryDTO : ILinkedContainersDTO, IWorkflowStatusDTO
{
    /// <summary>
    /// RelatedGlossaryEntries starts as an empty list so callers can add relationships without a
    /// null check; every other collection property stays null until something sets it.
    /// </summary>
    public GlossaryEntryDTO()
    {
        RelatedGlossaryEntries = [];
    }
    public int Id { get; set; }
    public string DisplayName { get; set; }
    public string Title { get; set; }
    public int GlossaryId { get; set; }
    public SimpleDataSourceDTO SimpleGlossary { get; set; }
    public int TypeId { get; set; }
    public GlossaryTermTypeDTO Type { get; set; }
    /// <summary>
    /// A null ParentEntryId means no parent; ParentEntry nests another GlossaryEntryDTO, so parent
    /// chains form a recursive shape.
    /// </summary>
    public int? ParentEntryId { get; set; }
    public GlossaryEntryDTO ParentEntry { get; set; }
    public List<GlossaryEntryRelationshipDTO> RelatedGlossaryEntries { get; set; }
    public IEnumerable<LinkedDataAssetDTO> LinkedDataAssets { get; set; }
    public IEnumerable<LookupDTO> LinkedLookups { get; set; }
    public LinkedContainersDTO LinkedContainers { get; set; }
    public CustomFieldDTO[] CustomFields { get; set; }
    public DescriptionDTO Description { get; set; }
    public MetadataDTO Metadata { get; set; }
    public RatingDTO Rating { get; set; }
    public DescriptionAiDTO DescriptionAi { get; set; }
    public WorkflowStatusDTO Status { get; set; }
    public CollectionPermissionDTO Permissions { get; set; }
    public GlossaryEntryLinkedTo GlossaryEntryLinkedTo { get; set; }
    public BadgeDefinitionsContainer BadgeDefinitions { get; set; }
    public bool UnlinkDisabled { get; set; }
}
