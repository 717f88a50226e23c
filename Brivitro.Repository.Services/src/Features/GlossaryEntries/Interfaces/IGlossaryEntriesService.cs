/*
 * Gathers the reads for single glossary entries and entry grids. These cover the overview, page
 * data, descriptions, linked containers, feedback with counts, permissions, a glossary's diagram
 * entries, and Sieve-filtered grid rows with their count. It inherits the base entry listing plus
 * the custom-field and naming contracts. IObjectCustomFields arrives both directly and through the
 * base, which C# allows.
 */
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.AI.DTO;
using Brivitro.Repository.Services.Features.CustomFields.Interfaces;
using Brivitro.Repository.Services.Features.Feedback;
using Brivitro.Repository.Services.Features.Feedback.DTO;
using Brivitro.Repository.Services.Features.GlossaryEntries.DTO;
using Brivitro.Repository.Services.Features.InformationArchitecture.LinkedDomainArea.Models.DTO;
using Brivitro.Repository.Services.Interfaces.Base;
using Sieve.Models;

namespace Brivitro.Repository.Services.Features.GlossaryEntries.Interfaces;

public interface IGlossaryEntriesService : IBaseGlossaryEntriesService, IObjectCustomFields, INameableObjectService
{
    Task<GlossaryEntryDTOContainer> GetOverviewData(int id, CancellationToken ct = default);
    Task<IEnumerable<CommunityObjectDTO>> GetFeedback(int objectId, CollectionFeedbackParameters parameters = null, CancellationToken ct = default);
    Task<FeedbackCountsDTO> GetFeedbackCount(int objectId, CollectionFeedbackParameters parameters = null, CancellationToken ct = default);
    /// <summary>
    /// As with glossaries, the permission pair takes no cancellation token.
    /// </summary>
    Task<bool> HasPermission(int id, RoleAction roleAction);
    Task<IEnumerable<RoleAction>> GetPermissions(int id);
    /// <summary>
    /// Takes a glossary id rather than an entry id and matches the glossaries service's diagram
    /// read.
    /// </summary>
    Task<CollectionDTO<GlossaryEntryDTO>> GetGlossaryDiagramData(int glossaryId, CancellationToken ct = default);
    Task<DescriptionDTO> GetDescription(int objectId, CancellationToken ct = default);
    Task<GlossaryEntryDTO> GetPageData(int entryId, CancellationToken ct = default);
    Task<LinkedContainersDTO> GetContainers(int id, CancellationToken ct = default);
    /// <summary>
    /// Returns an object-descriptions DTO, separate from the single description DTO of
    /// GetDescription.
    /// </summary>
    Task<ObjectDescriptionsDTO> GetObjectDescriptions(int id, CancellationToken ct = default);
    Task<CollectionDTO<GlossaryEntryDTO>> GetGlossaryEntriesGrid(SieveModel sieveModel, CancellationToken ct = default);
    Task<int> GetGlossaryEntriesCountAsync(SieveModel sieveModel, CancellationToken ct = default);
}
