/*
 * Declares the query for one data source's lineage diagram and the authorizer that guards it. The
 * authorizer needs a DataLineage license and view rights on DataSourceId, read as a Database
 * object. The DataSourceType string plays no part in the check.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Application.Features.DataLineage.Queries.GetDataSourceLineageDiagram;
using Brivitro.CommonModels.Models.Features.DataSources;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Features.DataLineage.Queries.GetDataSourceLineageDiagram;

public record GetDataSourceLineageDiagramQuery(int DataSourceId, string DataSourceType) : IQueryRequest<GetDataSourceLineageDiagramResponse>;

public class GetDataSourceLineageDiagramQueryAuthorizer : PermissionAuthorizer<GetDataSourceLineageDiagramQuery>
{
    public GetDataSourceLineageDiagramQueryAuthorizer()
    {
        // The selector returns a Task, so the id is wrapped in Task.FromResult even though nothing
        // is awaited.
        RequireFor((GetDataSourceLineageDiagramQuery request) =>
            Task.FromResult(new ObjectIdWithType(request.DataSourceId, SharedObjectTypeEnum.ObjectType.Database))).Viewable();
        Require().License(FunctionalityEnum.Functionality.DataLineage);
    }
}
