/*
 * Reads the untracked procedure change rows recorded in one update. It can narrow them to a single
 * procedure.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Brivitro.Repository.Services.SqlServer.Services;

namespace Brivitro.Repository.Services.SqlServer.Features.SchemaChangeTracking.Services.Queries.Changes
{
    public class ProcedureChangesQueryService : BaseService, IProcedureChangesQueryService
    {
        public ProcedureChangesQueryService(RepositoryDbContext repositoryContext) : base(repositoryContext) { }

        public Task<List<ProceduresChanges>> GetProcedureChanges(int updateId, int? processedProcedureId)
        {
            var procedureChanges = RepositoryContext.ProceduresChanges
                .AsNoTracking()
                .Where(x => x.UpdateId == updateId);

            // With a null id, every procedure change of the update is returned. With updateId 7
            // and processedProcedureId 12, only rows having both UpdateId 7 and ProcedureId 12
            // come back.
            if (processedProcedureId.HasValue)
            {
                procedureChanges = procedureChanges
                    .Where(x => x.ProcedureId == processedProcedureId);
            }

            // The query runs here with no cancellation token.
            return procedureChanges.ToListAsync();
        }
    }
}
