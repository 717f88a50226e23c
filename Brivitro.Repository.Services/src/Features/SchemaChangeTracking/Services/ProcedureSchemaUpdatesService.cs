/*
 * Procedure flavour of the per-object update list: it hands the procedure update query and the
 * procedure change-count query to ObjectSchemaUpdatesService, which does all loading, counting and
 * mapping.
 */
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Counts;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Services;

public class ProcedureSchemaUpdatesService : ObjectSchemaUpdatesService, IProcedureSchemaUpdatesService
{
    public ProcedureSchemaUpdatesService(
        IProcedureSchemaUpdatesQueryService procedureSchemaUpdatesQueryService,
        IProcedureChangesCountQueryService objectChangesCountQueryService) : base(procedureSchemaUpdatesQueryService,
        objectChangesCountQueryService)
    {
    }
}
