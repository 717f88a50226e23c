/*
 * Sets up, in its constructor, the access checks for the database data-quality summary query. A
 * licence check does not look at the request, and a role check targets the database identified by
 * the query's DatabaseId.
 */
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

namespace Brivitro.Application.Features.DataQuality.Summaries.Queries.GetDataQualityDatabaseSummary
{
    /// <summary>
    /// Requires the data browser licence and read rights on the requested database.
    /// </summary>
    public class GetDataQualityDatabaseSummaryQueryAuthorizer : PermissionAuthorizer<GetDataQualityDatabaseSummaryQuery>
    {
        public GetDataQualityDatabaseSummaryQueryAuthorizer()
        {
            Require().License(FunctionalityEnum.Functionality.DataBrowser);
            // No lookup is needed because the query holds the target id, so Task.FromResult
            // completes at once. The Database tag tells the role check what kind of object the id
            // names.
            RequireFor(request => Task.FromResult(new ObjectIdWithType(request.DatabaseId, Shared.Enums.SharedObjectTypeEnum.ObjectType.Database)))
                .Role(RoleActionType.RoleAction.DocumentationView);
        }
    }
}
