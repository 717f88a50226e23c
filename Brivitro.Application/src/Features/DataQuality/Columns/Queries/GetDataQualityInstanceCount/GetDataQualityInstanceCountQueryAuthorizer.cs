/*
 * Restricts the data-quality instance count query to callers whose license includes the
 * data-quality functionality, using a rule set up in the constructor.
 */
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.LicenseShared.Licenses.Enums;

namespace Brivitro.Application.Features.DataQuality.Columns.Queries.GetDataQualityInstanceCount;

public class GetDataQualityInstanceCountQueryAuthorizer : PermissionAuthorizer<GetDataQualityInstanceCountQuery>
{
    public GetDataQualityInstanceCountQueryAuthorizer()
    {
        // The rule is registered in the constructor, so every instance of this authorizer carries
        // the same license requirement.
        Require().License(FunctionalityEnum.Functionality.DataQuality);
    }
}
