/*
 * Authorizer for the asset-count query that requires the Workflows functionality to be present in
 * the license before the query may run.
 */
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.LicenseShared.Licenses.Enums;

namespace Brivitro.Application.Features.WorkflowStatuses.Queries.GetAssetsInStatusCountQuery;

public class GetAssetsInStatusCountQueryAuthorizer : PermissionAuthorizer<GetAssetsInStatusCountQuery>
{
    #region Constructors
    public GetAssetsInStatusCountQueryAuthorizer()
    {
        Require().License(FunctionalityEnum.Functionality.Workflows);
    }
    #endregion
}
