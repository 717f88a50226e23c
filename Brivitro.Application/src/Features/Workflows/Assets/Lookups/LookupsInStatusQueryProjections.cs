/*
 * Builds the Entity Framework expression trees that turn lookup rows into AssetInStatusQueryModel
 * rows. One projection fills the full model, including a correlated subquery for the latest status
 * change. The other fills only the Id, as a base for adding custom-field columns. Both are
 * expressions, so the database evaluates them rather than C# code.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.StewardHubQueryMappings;
using Brivitro.Shared.Enums;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;
using System;
using System.Linq;
using System.Linq.Expressions;


namespace Brivitro.Application.Features.Workflows.Assets.Lookups;

public static class LookupsInStatusQueryProjections
{
    /// <summary>
    /// Computed on every access. It is used both as the model's Type and as the history filter, so
    /// the two always agree.
    /// </summary>
    private static string LookupTypeString { get => SharedObjectTypeEnum.TypeToString(ObjectType.Lookup); }

    public static Expression<Func<Brivitro.Repository.EntityFrameworkModel.Models.Lookups, AssetInStatusQueryModel>> GetAssetInStatusQueryModelProjection(RepositoryDbContext repositoryDbContext)
    {
        // DisplayName example: Name "Country" with Title "ISO" gives "Country (ISO)"; a null or
        // empty Title gives just "Country".
        return x => new AssetInStatusQueryModel
        {
            Id = x.LookupId,
            ContainerId = x.DatabaseId,
            DisplayName = string.IsNullOrEmpty(x.Title) ? x.Name : x.Name + " (" + x.Title + ")",
            DescriptionPlain = x.DescriptionPlain,
            Type = LookupTypeString,
            WorkflowId = x.WorkflowStatusId,
            LastStatusModificationDate = repositoryDbContext.WorkflowStatusHistories
                .OrderByDescending(x => x.CreationDate)
                .Where(wsh => wsh.ObjectId == x.LookupId && wsh.ObjectType == LookupTypeString)
                .Select(wsh => wsh.CreationDate)
                .First(),
        };
    }

    /// <summary>
    /// A new expression is built on each get. Only Id is set, so callers that extend it with
    /// AppendProjection get Id plus the appended columns.
    /// </summary>
    public static Expression<Func<Brivitro.Repository.EntityFrameworkModel.Models.Lookups, AssetInStatusQueryModel>> GetAssetIdProjection => x => new AssetInStatusQueryModel
    {
        Id = x.LookupId,
    };
}
