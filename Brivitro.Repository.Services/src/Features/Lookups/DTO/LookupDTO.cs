/*
 * Carries one lookup for transfer: its ids and names, the database it belongs to, its columns,
 * descriptive texts, rating, glossary entries, linked containers, workflow status, permissions,
 * badge definitions and custom fields. It implements three interfaces, so it can be passed
 * wherever glossary-mapping, linked-container or workflow-status DTOs are expected.
 */
using System.Collections.Generic;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.Feedback.DTO;
using Brivitro.Repository.Services.Features.GlossaryEntries.DTO;
using Brivitro.Repository.Services.Features.GlossaryEntryMappings.Interfaces;
using Brivitro.Repository.Services.Features.InformationArchitecture.LinkedContainers.Interfaces;
using Brivitro.Repository.Services.Features.InformationArchitecture.LinkedDomainArea.Models.DTO;
using Brivitro.Application.Common.Models;
using Brivitro.Persistence.Features.Badges.Models;
using Brivitro.Application.Features.Workflows.Interfaces;
using Brivitro.Persistence.Features.Workflows.Models;
using Brivitro.CommonModels.Models.Features.DataSources;
using Brivitro.Application.Features.CustomFields.Models;

namespace Brivitro.Repository.Services.Features.Lookups.DTO;

public class LookupDTO : IGlossaryMappingEntityDTO, ILinkedContainersDTO, IWorkflowStatusDTO
{
    public int Id { get; set; }
    public int DatabaseId { get; set; }
    public string Name { get; set; }
    public string Title { get; set; }
    public string DisplayName { get; set; }
    public IEnumerable<LookupDetailsColumn> Columns { get; set; }
    public SimpleDataSourceDTO Database { get; set; }
    public MetadataDTO Metadata { get; set; }
    public DescriptionDTO Description { get; set; }
    public PlainDescriptionDTO Comment { get; set; }
    public RatingDTO Rating { get; set; }
    public IEnumerable<GlossaryEntryDTO> GlossaryEntries { get; set; }
    public LinkedContainersDTO LinkedContainers { get; set; }
    public WorkflowStatusDTO Status { get; set; }
    public CollectionPermissionDTO Permissions { get; set; }
    public BadgeDefinitionsContainer BadgeDefinitions { get; set; }

    /// <summary>
    /// CustomFields starts as an empty list, so code can add to it without a null check unless a
    /// setter replaces it with null.
    /// </summary>
    public IList<CustomFieldDTO> CustomFields { get; set; } = new List<CustomFieldDTO>();
}
