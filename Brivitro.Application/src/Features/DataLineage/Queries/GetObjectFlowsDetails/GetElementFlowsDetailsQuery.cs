/*
 * Declares a query asking for data process details by id, together with an authorizer that admits
 * it only under the DataLineage license.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Application.Features.DataLineage.Models;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Public.Models.Public.v1.Common;

namespace Brivitro.Application.Features.DataLineage.Queries.GetObjectFlowsDetails;

internal class GetObjectFlowsDetailsQueryAuthorizer : PermissionAuthorizer<GetObjectFlowsDetailsQuery>
{
    public GetObjectFlowsDetailsQueryAuthorizer()
    {
        Require().License(FunctionalityEnum.Functionality.DataLineage);
    }
}

public class GetObjectFlowsDetailsQuery : IQueryRequest<CollectionResponse<DataProcessDTO>>
{
    /// <summary>
    /// May be null, since no validator for this query is shown.
    /// </summary>
    public int[]? ProcessIds { get; init; }
}
