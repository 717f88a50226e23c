/*
 * Authorizes a referenced-list count by turning the route's ObjectId and ObjectClass into an
 * ObjectIdWithType and tying the check to the DocumentationView role action on that object.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

namespace Brivitro.Application.Features.DataSets.Queries.GetReferencedListCount;
public class GetReferencedListCountQueryAuthorizer : PermissionAuthorizer<GetReferencedListCountQuery>
{
    /// <summary>
    /// Initializes a new instance of the <see cref="GetReferencedListCountQueryAuthorizer"/> class.
    /// </summary>
    public GetReferencedListCountQueryAuthorizer()
    {
        // Task.FromResult is enough because building the target object needs no lookup.
        RequireFor((request) => Task.FromResult(new ObjectIdWithType(request.ObjectId, request.ObjectClass!)))
        .Role(RoleActionType.RoleAction.DocumentationView);
    }
}
