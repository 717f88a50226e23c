/*
 * Declares an asynchronous fetch of report changes for an id, materialized as a List.
 * processedObjectId is optional and defaults to null.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes
{
    public interface IReportChangesQueryService
    {
        Task<List<ReportsChanges>> GetReportChanges(int id, int? processedObjectId = null);
    }
}
