/*
 * Makes the single-rule query require the data quality license, declared in the constructor
 * through the base authorizer's Require builder.
 */
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.LicenseShared.Licenses.Enums;

namespace Brivitro.Application.Features.DataQuality.Rules.Queries.GetDataQualityRule;

public class GetDataQualityRuleQueryAuthorizer : PermissionAuthorizer<GetDataQualityRuleQuery>
{
    public GetDataQualityRuleQueryAuthorizer()
    {
        Require()
            .License(FunctionalityEnum.Functionality.DataQuality);
    }
}
