/*
 * Builds EF Core queries over areas in a workflow status: their ids, their custom-field values,
 * and area roles. Three of the queries end in a projection to AssetInStatusQueryModel that
 * AppendProjection extends with the requested custom fields. Each of those fields is resolved by
 * GetAreaCustomFieldInheritedFromParentAreaAndDomain, which falls back from the area to its
 * parent, its grandparent and then its domain.
 */
using Brivitro.Persistence.Features.Workflows.Builders;
using Brivitro.Persistence.Features.Workflows.Interfaces;
using Brivitro.Persistence.Features.Workflows.Models;
using Brivitro.Persistence.Features.Workflows.Projections;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.StewardHubQueryMappings;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Linq.Expressions;
using Brivitro.CommonModels.Models.Features.Domains;
using System.Reflection;

namespace Brivitro.Persistence.Features.Workflows.Areas;
using Areas = Brivitro.Repository.EntityFrameworkModel.Models.Areas;

public class AreasWorkflowQueryService : IAreasWorkflowQueryService, IWorkflowAssetQueryService
{
    private readonly RepositoryDbContext repositoryDbContext;
    private readonly IAreaQueryProviderService areaQueryProviderService;

    public AreasWorkflowQueryService(RepositoryDbContext repositoryDbContext, IAreaQueryProviderService areaQueryProviderService)
    {
        this.repositoryDbContext = repositoryDbContext;
        this.areaQueryProviderService = areaQueryProviderService;
    }

    /// <summary>
    /// Unlike the other status queries, the base query comes from areaQueryProviderService,
    /// filtered on status and domain type, and the projection is built with repositoryDbContext.
    /// </summary>
    public async Task<IQueryable<AssetInStatusQueryModel>> GetAssetInStatusQuery(IAssetInStatusRequest query, IEnumerable<string> cfFieldNames, CancellationToken ct = default)
    {
        return (await areaQueryProviderService
            .GetBaseAreasQuery(filterExpression: area => area.WorkflowStatusId == query.StatusId && area.Domain.Type == query.ObjectSubtype, ct))
        .Select(AreasInStatusQueryProjections.GetAssetInStatusQueryModelProjection(repositoryDbContext)
            .AppendProjection(cfFieldNames, GetAreaCustomFieldInheritedFromParentAreaAndDomain));
    }

    /// <summary>
    /// Returns only area ids; GetAssetCFInStatusQuery can take such a list back as assetIds.
    /// </summary>
    public IQueryable<int> GetAssetIdsInStatusQuery(IAssetInStatusRequest query) => GetBaseAreaQuery(query.ObjectSubtype)
        .Where(area => area.WorkflowStatusId == query.StatusId)
        .Select(area => area.AreaId);


    /// <summary>
    /// assetIds becomes a Contains check, so an empty list matches no area even when the status
    /// matches.
    /// </summary>
    public IQueryable<AssetInStatusQueryModel> GetAssetCFInStatusQuery(IAssetInStatusRequest query,
        IEnumerable<int> assetIds,
        IEnumerable<string> cfFieldNames)
    {
        return GetBaseAreaQuery(query.ObjectSubtype)
            .Where(area => area.WorkflowStatusId == query.StatusId && assetIds.Contains(area.AreaId))
            .Select(GetAssetCFInStatusQueryProjection(cfFieldNames));
    }

    /// <summary>
    /// objectSubtype may stay at its default; it and the role ids go to AreasByRoleQueryProvider,
    /// whose GetAreaRoles builds the query.
    /// </summary>
    public IQueryable<UserAssetQueryModel> GetUserAssetRoles(IEnumerable<int> roleIds, string? objectSubtype = default)
    {
        DomainType.Validate(objectSubtype);
        return new AreasByRoleQueryProvider(repositoryDbContext, roleIds, objectSubtype)
            .GetAreaRoles();
    }

    /// <summary>
    /// Filters by domain type and the request's ObjectIds only, not by status, so listed areas come
    /// back in any workflow status.
    /// </summary>
    public IQueryable<AssetInStatusQueryModel> GetAssetAvailableForStatusQuery(GetWorkflowStatusQuery query, IEnumerable<string> cfFieldNames)
    {
        var queryModel = GetAssetCFInStatusQueryProjection(cfFieldNames);
        return GetBaseAreaQuery(query.ObjectSubtype)
            .Where(area => query.ObjectIds.Contains(area.AreaId))
            .Select(queryModel);
    }

    /// <summary>
    /// The domain type is checked by DomainType.Validate before the Where on Domain.Type is
    /// composed.
    /// </summary>
    private IQueryable<Areas> GetBaseAreaQuery(string? domainType)
    {
        DomainType.Validate(domainType);
        return repositoryDbContext.Areas
            .Where(area => area.Domain.Type == domainType);
    }

    private Expression<Func<Areas, AssetInStatusQueryModel>>
        GetAssetCFInStatusQueryProjection(IEnumerable<string> cfFieldNames)
    {
        return AreasInStatusQueryProjections.GetAssetIdProjection
            .AppendProjection(cfFieldNames, GetAreaCustomFieldInheritedFromParentAreaAndDomain);
    }

    /// <summary>
    /// Yields the area's own value when it is not null or empty, else the parent's, else the
    /// grandparent's, else the domain's. Example: own empty, parent "A" gives "A"; all three empty
    /// gives the domain's value, even if that is empty too.
    /// </summary>
    private Expression GetAreaCustomFieldInheritedFromParentAreaAndDomain(
            ParameterExpression paramExpr,
            MemberExpression cfFieldExpr,
            string cfFieldName)
    {
        var isNullOrEmptyMethod = typeof(string).GetMethod(nameof(string.IsNullOrEmpty), [typeof(string)]);

        // This one name serves both hops up the hierarchy, so only two parent levels are checked.
        var member = "ParentArea";
        var thisCfIsNullOrEmptyExpr = Expression.Call(isNullOrEmptyMethod!,
            cfFieldExpr);

        var parentCfIsNullOrEmptyExpr = Expression.Call(isNullOrEmptyMethod!,
            Expression.Property(Expression.Property(paramExpr, member), cfFieldName));

        var parentOfParentCfIsNullOrEmptyExpr = Expression.Call(isNullOrEmptyMethod!,
            Expression.Property(Expression.Property(Expression.Property(paramExpr, member), member), cfFieldName));

        var domainCfExpr = Expression.Property(Expression.Property(paramExpr, "Domain"), cfFieldName);

        return Expression.Condition(thisCfIsNullOrEmptyExpr,
            Expression.Condition(parentCfIsNullOrEmptyExpr,
                Expression.Condition(parentOfParentCfIsNullOrEmptyExpr,
                    domainCfExpr,
                    Expression.Property(Expression.Property(Expression.Property(paramExpr, member), member), cfFieldName)),
                Expression.Property(Expression.Property(paramExpr, member), cfFieldName)),
            cfFieldExpr);
    }
}
