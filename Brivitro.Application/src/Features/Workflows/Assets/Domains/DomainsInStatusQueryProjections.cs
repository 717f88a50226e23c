/*
 * Supplies LINQ expression trees that turn Domains rows into asset-in-status models. One
 * projection fills the display fields and the latest status-change date, and the other sets only
 * the id. They are built as expressions rather than delegates so that Entity Framework can
 * translate them, including the correlated subquery over status history, into SQL. Callers can
 * extend either one with custom field columns.
 */
namespace Brivitro.Application.Features.Workflows.Assets.Domains;

using System.Linq.Expressions;
using Brivitro.Shared.Enums;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Microsoft.EntityFrameworkCore;
using StewardHubQueryMappings = Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.StewardHubQueryMappings;

internal static class DomainsInStatusQueryProjections
{
    /// <summary>
    /// This value is computed on each read. The projection uses it both as the model's Type and to
    /// limit status history to domain entries.
    /// </summary>
    private static string DomainTypeString => SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Domain);

    /// <summary>
    /// A domain acts as its own container, so Id and ContainerId both take DomainId. The captured
    /// context lets the history subquery become part of the same query, where it picks the newest
    /// CreationDate recorded for this domain.
    /// </summary>
    public static Expression<Func<Domains, StewardHubQueryMappings.AssetInStatusQueryModel>>
        GetAssetInStatusQueryModelProjection(RepositoryDbContext repositoryDbContext)
        => x => new StewardHubQueryMappings.AssetInStatusQueryModel
        {
            Id = x.DomainId,
            ContainerId = x.DomainId,
            DisplayName = x.Title,
            DescriptionPlain = x.DescriptionPlain,
            Type = DomainTypeString,
            Subtype = x.Type,
            WorkflowId = x.WorkflowStatusId,
            LastStatusModificationDate = repositoryDbContext.WorkflowStatusHistories
                .Where(wsh => wsh.ObjectId == x.DomainId && wsh.ObjectType == DomainTypeString)
                .OrderByDescending(wsh => wsh.CreationDate)
                .Select(wsh => wsh.CreationDate)
                .First()
        };

    /// <summary>
    /// Only Id is set here; callers add custom field assignments with AppendProjection.
    /// </summary>
    public static Expression<Func<Domains, StewardHubQueryMappings.AssetInStatusQueryModel>>
        GetAssetIdProjection => x => new StewardHubQueryMappings.AssetInStatusQueryModel { Id = x.DomainId };
}
