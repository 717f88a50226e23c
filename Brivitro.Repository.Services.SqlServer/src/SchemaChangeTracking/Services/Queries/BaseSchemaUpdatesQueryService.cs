/*
 * Base class for the schema-update query services; it hands the database context to BaseService
 * and fetches a single SchemaUpdates row by its UpdateId.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.SqlServer.Services;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.SchemaChangeTracking.Services.Queries
{
    public abstract class BaseSchemaUpdatesQueryService : BaseService
    {
        protected BaseSchemaUpdatesQueryService(RepositoryDbContext repositoryContext) : base(repositoryContext) { }

        /// <summary>
        /// Returns null when no update has this id, and the row it returns is tracked by the
        /// context.
        /// </summary>
        public async Task<SchemaUpdates> GetSchemaUpdate(int id) =>
            await RepositoryContext.SchemaUpdates
                .Where(x => x.UpdateId == id)
                .FirstOrDefaultAsync();
    }
}
