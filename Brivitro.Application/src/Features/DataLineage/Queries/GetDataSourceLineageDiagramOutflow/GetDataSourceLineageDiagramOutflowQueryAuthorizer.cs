/*
 * Allows the outflow query only when the DataLineage license functionality is enabled and the
 * caller can view the object built from DataSourceId with the Database type.
 */
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.LicenseShared.Licenses.Enums;
using System.Threading.Tasks;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Features.DataLineage.Queries.GetDataSourceLineageDiagramOutflow;

public class GetDataSourceLineageDiagramOutflowQueryAuthorizer
    : PermissionAuthorizer<GetDataSourceLineageDiagramOutflowQuery>
{
    public GetDataSourceLineageDiagramOutflowQueryAuthorizer()
    {
        Require().License(FunctionalityEnum.Functionality.DataLineage);

        // The type here is always Database, so the DataSourceType string sent with the query plays
        // no part in this check.
        RequireFor(request => Task.FromResult(new ObjectIdWithType(request.DataSourceId, SharedObjectTypeEnum.ObjectType.Database))).Viewable();
    }
}
