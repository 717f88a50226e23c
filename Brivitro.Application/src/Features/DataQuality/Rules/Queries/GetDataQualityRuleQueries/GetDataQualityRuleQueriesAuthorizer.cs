/*
 * Guards the rule-queries request with two checks: the DataQuality license, and the
 * DocumentationEdit role on the object the request targets, identified by its ObjectId and
 * ObjectType.
 */
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

namespace Brivitro.Application.Features.DataQuality.Rules.Queries.GetDataQualityRuleQueries;

public sealed class GetDataQualityRuleQueriesAuthorizer
    : PermissionAuthorizer<GetDataQualityRuleQueriesQuery>
{
    public GetDataQualityRuleQueriesAuthorizer()
    {
        Require()
            .License(FunctionalityEnum.Functionality.DataQuality);
        
        // The object key is available synchronously but is wrapped in Task.FromResult because the
        // selector must return a Task.
        RequireFor(
            request => Task.FromResult(new ObjectIdWithType(request.ObjectId, request.ObjectType)))
            .Role(RoleActionType.RoleAction.DocumentationEdit);
    }
}
