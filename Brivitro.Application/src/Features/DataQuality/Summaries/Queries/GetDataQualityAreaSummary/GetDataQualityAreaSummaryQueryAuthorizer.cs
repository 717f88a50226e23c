/*
 * Sets up, in its constructor, the access checks for the area data-quality summary query. One is a
 * licence check that ignores the request, and one is a role check aimed at the area the query
 * names.
 */
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

namespace Brivitro.Application.Features.DataQuality.Summaries.Queries.GetDataQualityAreaSummary
{
    /// <summary>
    /// Requires the data browser licence and read rights on the requested area.
    /// </summary>
    internal class GetDataQualityAreaSummaryQueryAuthorizer : PermissionAuthorizer<GetDataQualityAreaSummaryQuery>
    {
        public GetDataQualityAreaSummaryQueryAuthorizer()
        {
            Require().License(FunctionalityEnum.Functionality.DataBrowser);
            // The selector must return a task, but the id is already on the query and needs no
            // lookup, so Task.FromResult wraps it. The Area tag states which kind of object the id
            // refers to.
            RequireFor(request => Task.FromResult(new ObjectIdWithType(request.AreaId, Shared.Enums.SharedObjectTypeEnum.ObjectType.Area)))
                .Role(RoleActionType.RoleAction.DocumentationView);
        }
    }
}
