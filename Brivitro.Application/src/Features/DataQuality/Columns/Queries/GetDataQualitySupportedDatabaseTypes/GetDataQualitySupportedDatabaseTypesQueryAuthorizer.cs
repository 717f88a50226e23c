/*
 * Gates the supported database types query behind the DataQuality license functionality, the same
 * single requirement the instances query authorizer declares in its constructor.
 */
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.LicenseShared.Licenses.Enums;

namespace Brivitro.Application.Features.DataQuality.Columns.Queries.GetDataQualitySupportedDatabaseTypes;

public class GetDataQualitySupportedDatabaseTypesQueryAuthorizer : PermissionAuthorizer<GetDataQualitySupportedDatabaseTypesQuery>
{
    public GetDataQualitySupportedDatabaseTypesQueryAuthorizer()
    {
        Require().License(FunctionalityEnum.Functionality.DataQuality);
    }
}
