/*
 * Holds expression-tree projections that turn GlossaryTerms rows into AssetInStatusQueryModel, so
 * a LINQ provider can translate them into the query itself.
 */
using System.Linq.Expressions;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;
using StewardHubQueryMappings = Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.StewardHubQueryMappings;

namespace Brivitro.Application.Features.Workflows.Assets.Terms;

static class TermsInStatusQueryProjections
{
    /// <summary>
    /// Used both as the model's Type value and to match history rows whose ObjectType is stored as
    /// this string.
    /// </summary>
    static string TermTypeString => SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Term);

    /// <summary>
    /// The context is passed in so the projection can embed a correlated subquery against
    /// WorkflowStatusHistories for each term.
    /// </summary>
    public static Expression<Func<GlossaryTerms, StewardHubQueryMappings.AssetInStatusQueryModel>> GetAssetInStatusQueryModelProjection(RepositoryDbContext repositoryDbContext)
    {
        // LastStatusModificationDate is the newest CreationDate among history rows for this term:
        // with rows dated day 1 and day 5 it yields day 5.
        return (GlossaryTerms x) => new StewardHubQueryMappings.AssetInStatusQueryModel
        {
            Id = x.TermId,
            ContainerId = x.DatabaseId,
            DisplayName = x.Title,
            DescriptionPlain = x.DescriptionPlain,
            IconId = x.Type.IconId,
            Type = TermTypeString,
            Subtype = x.Type.Code,
            WorkflowId = x.WorkflowStatusId,
            LastStatusModificationDate = (from wsh in repositoryDbContext.WorkflowStatusHistories
                where wsh.ObjectId == x.TermId && wsh.ObjectType == TermTypeString
                orderby wsh.CreationDate descending
                select wsh.CreationDate).First()
        };
    }

    /// <summary>
    /// Fills only Id and leaves every other member at its default; custom fields are appended onto
    /// it.
    /// </summary>
    public static Expression<Func<GlossaryTerms, StewardHubQueryMappings.AssetInStatusQueryModel>> GetAssetIdProjection =>
        x => new StewardHubQueryMappings.AssetInStatusQueryModel
        {
            Id = x.TermId
        };
}
