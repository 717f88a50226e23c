/*
 * Restricts the data quality instances query to callers whose license includes the DataQuality
 * functionality, a requirement declared once in the constructor.
 */
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.LicenseShared.Licenses.Enums;

namespace Brivitro.Application.Features.DataQuality.Columns.Queries.GetDataQualityInstances;

public class GetDataQualityInstancesQueryAuthorizer : PermissionAuthorizer<GetDataQualityInstancesQuery>
{
    public GetDataQualityInstancesQueryAuthorizer()
    {
        Require().License(FunctionalityEnum.Functionality.DataQuality);
    }
}
