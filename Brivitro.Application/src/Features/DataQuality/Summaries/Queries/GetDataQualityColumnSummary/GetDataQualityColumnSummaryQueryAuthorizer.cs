/*
 * Sets up, in its constructor, the access checks for the column data-quality summary query. A
 * licence check applies to every request, and a role check is scoped to the single column whose id
 * the query carries.
 */
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

namespace Brivitro.Application.Features.DataQuality.Summaries.Queries.GetDataQualityColumnSummary
{
    /// <summary>
    /// Requires the data browser licence and read rights on the requested column.
    /// </summary>
    public class GetDataQualityColumnSummaryQueryAuthorizer : PermissionAuthorizer<GetDataQualityColumnSummaryQuery>
    {
        public GetDataQualityColumnSummaryQueryAuthorizer()
        {
            // Require() takes no selector, so this licence rule does not depend on the query's
            // contents.
            Require().License(FunctionalityEnum.Functionality.DataBrowser);
            // The ColumnId is wrapped as-is with the Column type, so the role is checked on that
            // column rather than on any parent object.
            RequireFor(request => Task.FromResult(new ObjectIdWithType(request.ColumnId, Shared.Enums.SharedObjectTypeEnum.ObjectType.Column)))
                .Role(RoleActionType.RoleAction.DocumentationView);
        }
    }
}
