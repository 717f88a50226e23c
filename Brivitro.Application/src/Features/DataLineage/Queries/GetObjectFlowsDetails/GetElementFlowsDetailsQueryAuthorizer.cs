/*
 * Admits an element flow details query only when the DataLineage licensed functionality is
 * present.
 */
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Application.Features.DataLineage.Queries.GetElementFlowDetails;
using Brivitro.LicenseShared.Licenses.Enums;

namespace Brivitro.Application.Features.DataLineage.Queries.GetObjectFlowsDetails;

internal class GetElementFlowsDetailsQueryAuthorizer : PermissionAuthorizer<GetElementFlowsDetailsQuery>
{
    public GetElementFlowsDetailsQueryAuthorizer()
    {
        Require().License(FunctionalityEnum.Functionality.DataLineage);
    }
}
