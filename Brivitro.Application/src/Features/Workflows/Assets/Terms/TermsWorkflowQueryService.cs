/*
 * Builds unexecuted EF queries over glossary terms for workflow screens: terms in a status with
 * full details, their ids, custom fields for chosen ids, candidate terms by id, and user-role
 * rows. Custom-field members are added to a base projection through AppendProjection, which is
 * given GetTermCustomFieldInheritedFromGlossary to build each field's value. Nothing runs until
 * the caller enumerates the returned IQueryable.
 */
using System.Linq.Expressions;
using Brivitro.Application.Features.Workflows.AssetsInStatus.Common.Constants;
using Brivitro.Application.Features.Workflows.Interfaces.Queries;
using Brivitro.Persistence.Features.Workflows.Builders;
using Brivitro.Persistence.Features.Workflows.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Application.Features.Workflows.AssetsInStatus;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Persistence.Features.Workflows.Models;
using StewardHubQueryMappings = Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.StewardHubQueryMappings;

namespace Brivitro.Application.Features.Workflows.Assets.Terms;

public class TermsWorkflowQueryService(
    RepositoryDbContext repositoryDbContext,
    IGlossaryTermsQueryService glossaryTermsQueryService) :
    ITermsWorkflowQueryService,
    IWorkflowAssetQueryService
{
    public async Task<IQueryable<StewardHubQueryMappings.AssetInStatusQueryModel>> GetAssetInStatusQuery(
            IAssetInStatusRequest query,
            IEnumerable<string> cfFieldNames,
            CancellationToken ct = default)
    {
        // The status filter is handed to glossaryTermsQueryService, so it is combined with the
        // base query that service builds. This is the only method here that goes through it.
        IQueryable<GlossaryTerms> termsQuery = await glossaryTermsQueryService.GetBaseTermsQuery(term => term.WorkflowStatusId == query.StatusId, ct);

        Expression<Func<GlossaryTerms, StewardHubQueryMappings.AssetInStatusQueryModel>> termQueryModelProjection = TermsInStatusQueryProjections
            .GetAssetInStatusQueryModelProjection(repositoryDbContext)
            .AppendProjection(cfFieldNames, GetTermCustomFieldInheritedFromGlossary);

        return termsQuery.Select(termQueryModelProjection);
    }

    public IQueryable<int> GetAssetIdsInStatusQuery(IAssetInStatusRequest query)
    {
        // Reads GlossaryTerms straight from the context and projects just TermId, with no
        // custom-field work.
        return repositoryDbContext.GlossaryTerms
            .Where(term => term.WorkflowStatusId == query.StatusId)
            .Select(term => term.TermId);
    }

    public IQueryable<StewardHubQueryMappings.AssetInStatusQueryModel> GetAssetCFInStatusQuery(IAssetInStatusRequest query, IEnumerable<int> assetIds, IEnumerable<string> cfFieldNames)
    {
        Expression<Func<GlossaryTerms, StewardHubQueryMappings.AssetInStatusQueryModel>> termQueryModelProjection = GetAssetCFInStatusQueryProjection(cfFieldNames);

        // A term must both be in the status and appear in assetIds, so an empty assetIds yields no
        // rows. EF translates the Contains call into an IN list.
        return repositoryDbContext.GlossaryTerms
            .Where(term => term.WorkflowStatusId == query.StatusId)
            .Where(term => assetIds.Contains(term.TermId))
            .Select(termQueryModelProjection);
    }

    /// <summary>
    /// Builds a TermsByRoleQueryProvider over roleIds and returns its assignee-role query.
    /// </summary>
    public IQueryable<StewardHubQueryMappings.UserAssetQueryModel> GetUserAssetRoles(IEnumerable<int> roleIds, string? objectSubtype = null) =>
        new TermsByRoleQueryProvider(repositoryDbContext, roleIds).GetTermByAssigneeRoles();

    public IQueryable<StewardHubQueryMappings.AssetInStatusQueryModel> GetAssetAvailableForStatusQuery(
        GetWorkflowStatusQuery query,
        IEnumerable<string> cfFieldNames)
    {
        Expression<Func<GlossaryTerms, StewardHubQueryMappings.AssetInStatusQueryModel>> termQueryModelProjection =
            GetAssetCFInStatusQueryProjection(cfFieldNames);

        // No WorkflowStatusId filter is applied here. Every term whose id is in query.ObjectIds is
        // returned, whatever its current status.
        return repositoryDbContext.GlossaryTerms
            .Where(glossaryTerm => query.ObjectIds.Contains(glossaryTerm.TermId))
            .Select(termQueryModelProjection);
    }

    /// <summary>
    /// Starts from the id-only projection, so results carry Id plus the requested custom fields and
    /// nothing else.
    /// </summary>
    Expression<Func<GlossaryTerms, StewardHubQueryMappings.AssetInStatusQueryModel>> GetAssetCFInStatusQueryProjection(
        IEnumerable<string> cfFieldNames)
    {
        return TermsInStatusQueryProjections
            .GetAssetIdProjection
            .AppendProjection(cfFieldNames, GetTermCustomFieldInheritedFromGlossary);
    }

    // if the term's custom field is empty, the term inherits the value of the same custom field set on its glossary (database model in repository)
    Expression GetTermCustomFieldInheritedFromGlossary(ParameterExpression paramExpr, MemberExpression cfFieldExpr, string cfFieldName)
    {
        // create expression string.IsNullOrEmpty(item)
        var cfIsNull = Expression.Call(typeof(string).GetMethod("IsNullOrEmpty", new[] { typeof(string) })!, cfFieldExpr);

        // Builds term.Database.<cfFieldName>. The glossary entity must have a property of exactly
        // that name, or Expression.Property throws ArgumentException while the projection is
        // built.
        var containingObjectCfExpression = Expression.Property(
            Expression.Property(paramExpr, nameof(GlossaryTerms.Database)),
            cfFieldName);

        // Gives the glossary value when the term's is null or empty, and the term's own value
        // otherwise. For example, a term value of "" with glossary value "Finance" yields
        // "Finance", while "HR" stays "HR".
        return Expression.Condition(
            cfIsNull,
            containingObjectCfExpression,
            cfFieldExpr);
    }
}
