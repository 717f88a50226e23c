/*
 * Declares an asynchronous fetch of report change records for an id and a processed object id,
 * materialized as a List.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes
{
    public interface IColumnReportChangesQueryService
    {
        Task<List<ReportsChanges>> GetReportChanges(int id, int processedObjectId);
    }
}
