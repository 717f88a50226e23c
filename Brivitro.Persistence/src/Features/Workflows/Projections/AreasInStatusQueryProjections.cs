/*
 * Builds expression trees that project area entities into the steward hub's asset-in-status row
 * model, so the mapping runs inside the database query instead of in memory. The full projection
 * takes the live context because it embeds a correlated subquery over workflow status histories.
 * The id-only projection is a static expression and needs no context.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace Brivitro.Persistence.Features.Workflows.Projections;
using Areas = Brivitro.Repository.EntityFrameworkModel.Models.Areas;
using StewardHubQueryMappings = Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.StewardHubQueryMappings;

internal static class AreasInStatusQueryProjections
{
    /// <summary>
    /// Converts the Area enum value to the type string that history rows store in ObjectType, so
    /// both sides of the subquery filter use the same text.
    /// </summary>
    private static string AreaTypeString => SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Area);

    /// <summary>
    /// Takes ContainerId from the area's domain id and Subtype from the domain's Type.
    /// LastStatusModificationDate is the newest CreationDate among history rows whose ObjectId
    /// equals this area id and whose ObjectType equals the area type string.
    /// </summary>
    public static Expression<Func<Areas, StewardHubQueryMappings.AssetInStatusQueryModel>>
        GetAssetInStatusQueryModelProjection(RepositoryDbContext repositoryDbContext) => x =>
        new StewardHubQueryMappings.AssetInStatusQueryModel
        {
            Id = x.AreaId,
            ContainerId = x.DomainId,
            DisplayName = x.Title,
            DescriptionPlain = x.DescriptionPlain,
            Type = AreaTypeString,
            Subtype = x.Domain.Type,
            WorkflowId = x.WorkflowStatusId,
            LastStatusModificationDate =
                repositoryDbContext.WorkflowStatusHistories.Where(wsh =>
                        wsh.ObjectId == x.AreaId && wsh.ObjectType == AreaTypeString)
                    .OrderByDescending(wsh => wsh.CreationDate).Select(wsh => wsh.CreationDate).First()
        };

    /// <summary>
    /// Fills only Id and leaves every other member at its default, so the query selects just the
    /// area id column.
    /// </summary>
    public static Expression<Func<Areas, StewardHubQueryMappings.AssetInStatusQueryModel>> GetAssetIdProjection => x =>
        new StewardHubQueryMappings.AssetInStatusQueryModel
        {
            Id = x.AreaId
        };
}
