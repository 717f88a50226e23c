/*
 * Declares asynchronous reads over databases: permission checks, listings driven by Sieve models,
 * feedback, descriptions, and table and report entities. Each Sieve-based list has a matching
 * count method that takes the same SieveModel. A caller can therefore fetch one page and its total
 * with the same filters. Most methods take an optional cancellation token that defaults to one
 * that never cancels.
 */
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.Services.Features.DatabaseObjects.Tables.DTO;
using Brivitro.Repository.Services.Features.DatabasesShared.DTO;
using Brivitro.Repository.Services.Features.Feedback;
using Brivitro.Repository.Services.Features.Feedback.DTO;
using Brivitro.Repository.Services.Features.ReportingObjects.DTO;
using Brivitro.Repository.Services.DTO;
using Sieve.Models;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Interfaces;

/// <summary>
/// Base database service.
/// <para>They are operating on Brivitro Repository database, shouldn't be used with tenant separation option.</para>
/// </summary>
public interface IBaseDatabasesService
{
    /// <summary>
    /// HasPermission answers for a single role action on one database id, while GetPermissions
    /// returns the whole set of role actions for it.
    /// </summary>
    Task<bool> HasPermission(int id, RoleAction roleAction);
    Task<IEnumerable<RoleAction>> GetPermissions(int id);
    /// <summary>
    /// This overload takes no filter model, unlike GetObjectsAsync.
    /// </summary>
    Task<IEnumerable<BaseDatabaseDTO>> GetAllObjectsAsync(CancellationToken cancellationToken = new());
    Task<IEnumerable<BaseDatabaseDTO>> GetListByAnyDocumentationViewPermission(CancellationToken cancellationToken = new());
    /// <summary>
    /// Pairs with GetObjectCountAsync: pass the same SieveModel to both so the page and its total
    /// agree.
    /// </summary>
    Task<CollectionDTO<BaseDatabaseDTO>> GetObjectsAsync(SieveModel sieveModel, CancellationToken cancellationToken = new());
    Task<int> GetObjectCountAsync(SieveModel sieveModel, CancellationToken cancellationToken = new());
    /// <summary>
    /// onlyForLookups defaults to false and parameters to null. GetFeedbackCount below accepts the
    /// same arguments, so a count can match a listing.
    /// </summary>
    public Task<IEnumerable<CommunityObjectDTO>> GetFeedback(int objectId,
        bool onlyForLookups = false,
        CollectionFeedbackParameters parameters = null,
        CancellationToken cancellationToken = new CancellationToken());
    public Task<FeedbackCountsDTO> GetFeedbackCount(int objectId,
        bool onlyForLookups = false,
        CollectionFeedbackParameters parameters = null,
        CancellationToken cancellationToken = new CancellationToken());
    public Task<DescriptionDTO> GetDescription(int objectId, CancellationToken cancellationToken = new CancellationToken());
    /// <summary>
    /// Pairs with GetTableEntitiesCount, which takes the same SieveModel and returns the total.
    /// </summary>
    public Task<CollectionDTO<TablesEntityDTO>> GetTableEntities(SieveModel sieveModel, CancellationToken cancellationToken = new CancellationToken());
    public Task<int> GetTableEntitiesCount(SieveModel sieveModel, CancellationToken cancellationToken = new CancellationToken());
    /// <summary>
    /// Pairs with GetReportEntitiesCount, which takes the same SieveModel and returns the total.
    /// </summary>
    public Task<CollectionDTO<ReportDTO>> GetReportEntities(SieveModel sieveModel, CancellationToken cancellationToken = new CancellationToken());
    public Task<int> GetReportEntitiesCount(SieveModel sieveModel, CancellationToken cancellationToken = new CancellationToken());
}
