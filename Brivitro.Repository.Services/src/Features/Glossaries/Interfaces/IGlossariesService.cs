/*
 * Gathers glossary reads. These include Sieve-filtered lists and counts of glossaries and of
 * entries, one glossary by id as page or object, diagram entries and entry types, feedback with
 * counts, permission checks, the description and linked containers. It inherits the custom-field
 * and naming contracts. Each Sieve list has a separate count method that takes the same
 * SieveModel, so a grid can request a page and its total with one model.
 */
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.CustomFields.Interfaces;
using Brivitro.Repository.Services.Features.Feedback;
using Brivitro.Repository.Services.Features.Feedback.DTO;
using Brivitro.Repository.Services.Features.Glossaries.DTO;
using Brivitro.Repository.Services.Features.GlossaryEntries.DTO;
using Brivitro.Repository.Services.Features.InformationArchitecture.LinkedDomainArea.Models.DTO;
using Brivitro.Repository.Services.Features.LinkedAssets.DTO;
using Brivitro.Repository.Services.Interfaces.Base;
using Sieve.Models;

namespace Brivitro.Repository.Services.Features.Glossaries.Interfaces;

public interface IGlossariesService : IObjectCustomFields, INameableObjectService
{
    Task<CollectionDTO<GlossaryDTO>> GetGlossariesAsync(SieveModel sieveModel, CancellationToken ct = default);
    Task<int> GetGlossariesCountAsync(SieveModel sieveModel, CancellationToken ct = default);
    Task<CollectionDTO<GlossaryEntryDTO>> GetGlossaryDiagramData(int glossaryId, CancellationToken ct = default);
    Task<GlossaryDTO> GetPage(int id, CancellationToken ct = default);
    Task<List<ObjectLinkDTO>> GetEntryTypes(int glossaryId, CancellationToken ct = default);
    Task<GlossaryDTO> GetObject(int id, CancellationToken ct = default);
    Task<CollectionDTO<GlossaryEntryDTO>> GetEntries(SieveModel sieveModel, CancellationToken ct = default);
    Task<int> GetEntriesCount(SieveModel sieveModel, CancellationToken ct = default);
    /// <summary>
    /// The feedback pair takes the glossary id with optional parameters; unlike the object-scoped
    /// feedback service, it needs no class string.
    /// </summary>
    Task<IEnumerable<CommunityObjectDTO>> GetFeedback(int objectId, CollectionFeedbackParameters parameters = null, CancellationToken ct = default);
    Task<FeedbackCountsDTO> GetFeedbackCount(int objectId, CollectionFeedbackParameters parameters = null, CancellationToken ct = default);
    /// <summary>
    /// HasPermission checks one role action, while GetPermissions returns a sequence of role
    /// actions for the id; neither takes a cancellation token.
    /// </summary>
    Task<bool> HasPermission(int id, RoleAction roleAction);
    Task<IEnumerable<RoleAction>> GetPermissions(int id);
    /// <summary>
    /// Takes no filter model, unlike the Sieve-based list reads above.
    /// </summary>
    Task<IEnumerable<GlossaryDTO>> GetAllObjectsAsync(CancellationToken ct = default);
    Task<DescriptionDTO> GetDescription(int objectId, CancellationToken ct = default);
    Task<LinkedContainersDTO> GetContainers(int id, CancellationToken ct = default);
}
