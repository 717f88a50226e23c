/*
 * Tells admins which kinds of object can take custom fields. The authorizer requires the Admin
 * role, and the handler builds a CustomFieldVisibilityModel. Most flags are fixed to true. Four
 * flags depend on license modules: column lineage on the data lineage module, lookups and lookup
 * values on the reference data module, and reports on the report catalog module.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.AccountLicense.Interfaces;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.CustomFields.Models;

namespace Brivitro.Application.Features.CustomFields.Queries.GetAllCustomFieldDefinitions
{
    public record GetCustomFieldAvailableVisibilitiesQuery : IQueryRequest<CustomFieldVisibilityModel>;

    public class GetCustomFieldAvailableVisibilitiesQueryAuthorizer : PermissionAuthorizer<GetCustomFieldAvailableVisibilitiesQuery>
    {
        public GetCustomFieldAvailableVisibilitiesQueryAuthorizer()
        {
            Require().Role(RoleActionType.RoleAction.Admin);
        }
    }

    internal sealed class GetCustomFieldAvailableVisibilitiesQueryHandler : IQueryRequestHandler<GetCustomFieldAvailableVisibilitiesQuery, CustomFieldVisibilityModel>
    {
        private ILicenseModulesService licenseService;

        public GetCustomFieldAvailableVisibilitiesQueryHandler(ILicenseModulesService licenseService)
        {
            this.licenseService = licenseService;
        }

        /// <summary>
        /// The license checks are awaited one after another and receive a default token, not
        /// cancellationToken, so cancelling the request does not reach them. The reference data
        /// module check runs twice, once for each lookup flag.
        /// </summary>
        public async Task<Result<CustomFieldVisibilityModel>> Handle(GetCustomFieldAvailableVisibilitiesQuery request, CancellationToken cancellationToken)
            => new CustomFieldVisibilityModel
            {
                AreaVisibility = true,
                ColumnLineageVisibility = await licenseService.HasDataLineageModule(default),
                ColumnVisibility = true,
                DocumentationVisibility = true,
                DomainVisibility = true,
                KeyVisibility = true,
                LookupValueVisibility = await licenseService.HasReferenceDataModule(default),
                LookupVisibility = await licenseService.HasReferenceDataModule(default),
                ParameterVisibility = true,
                ProcedureVisibility = true,
                RelationVisibility = true,
                ReportVisibility = await licenseService.HasReportCatalogModule(default),
                TableVisibility = true,
                TermVisibility = true,
                TriggerVisibility = true
            };
    }
}
