/*
 * Makes the rule-list query require the data quality license, declared once in the constructor
 * through the base authorizer's Require builder.
 */
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.LicenseShared.Licenses.Enums;

namespace Brivitro.Application.Features.DataQuality.Rules.Queries.GetDataQualityRules;

public class GetDataQualityRulesQueryAuthorizer : PermissionAuthorizer<GetDataQualityRulesQuery>
{
    public GetDataQualityRulesQueryAuthorizer()
    {
        Require()
            .License(FunctionalityEnum.Functionality.DataQuality);
    }
}
