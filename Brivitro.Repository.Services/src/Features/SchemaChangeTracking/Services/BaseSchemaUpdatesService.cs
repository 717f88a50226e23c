/*
 * Provides the single mapping step the schema-update services here share, turning update records
 * plus raw operation rows into DTOs with counters.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.DTO;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Services;

public abstract class BaseSchemaUpdatesService
{
    protected IEnumerable<SchemaUpdateDTO> Map(IEnumerable<SchemaUpdates> schemaUpdates, List<SCTOperation> sctOperations)
    {
        // Operation text is compared exactly and case-sensitively, so rows with any other value
        // are not counted. The counters constructor takes added, deleted and updated in that
        // order, so an update with ADDED, ADDED and DELETED rows gets (2, 1, 0).
        var added = sctOperations.Where(y => y.Operation.Equals("ADDED"));
        var updated = sctOperations.Where(y => y.Operation.Equals("UPDATED"));
        var deleted = sctOperations.Where(y => y.Operation.Equals("DELETED"));

        return schemaUpdates.Select(x => new SchemaUpdateDTO()
        {
            Id = x.UpdateId,
            DateTime = x.Datetime,
            Description = x.Description,
            Counters = new SchemaUpdateCountersDTO(added.Count(y => y.UpdateId == x.UpdateId),
                deleted.Count(y => y.UpdateId == x.UpdateId),
                updated.Count(y => y.UpdateId == x.UpdateId))
        });
    }
}
