/*
 * Gates domain summary requests in two ways. The caller needs the DataBrowser license, and needs
 * the documentation view role on the requested domain, which is identified by its id together with
 * the domain object type.
 */
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

namespace Brivitro.Application.Features.DataQuality.Summaries.Queries.GetDataQualityDomainSummary
{
    internal class GetDataQualityDomainSummaryQueryAuthorizer : PermissionAuthorizer<GetDataQualityDomainSummaryQuery>
    {
        public GetDataQualityDomainSummaryQueryAuthorizer()
        {
            Require().License(FunctionalityEnum.Functionality.DataBrowser);
            // The target is built directly from the query, so it is wrapped in a completed task
            // and needs no lookup.
            RequireFor(query => Task.FromResult(new ObjectIdWithType(query.DomainId, Shared.Enums.SharedObjectTypeEnum.ObjectType.Domain)))
                .Role(RoleActionType.RoleAction.DocumentationView);
        }
    }
}
