/*
 * Applies custom-field and description edits to trigger rows, always tagging them with the fixed
 * class TRIGGER. Each update loads the row by id through GetObject, passes the id, new value, row
 * and class to the shared database-object write service, and returns its result.
 */
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.DatabaseObjects.Triggers.Interfaces;
using Brivitro.Repository.Services.Interfaces;
using Brivitro.Repository.Services.SqlServer.Services;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.DatabaseObjects.Triggers.Services
{
    public class TriggersWriteService : BaseService, ITriggerWriteService
    {
        private readonly IDatabaseObjectWriteService writeService;

        public string ObjectClass => "TRIGGER";

        public TriggersWriteService(RepositoryDbContext repositoryContext,
            IDatabaseObjectWriteService databaseObjectWriteService) : base(repositoryContext)
        {
            this.writeService = databaseObjectWriteService;
        }

        public async Task<string[]> UpdateCustomField(int id, string fieldName, string value)
        {
            return await writeService.UpdateCustomField(id, fieldName, value, await GetObject(id), ObjectClass);
        }

        public async Task<string> UpdateDescription(int id, string description)
        {
            return await writeService.UpdateDescription(id, description, await GetObject(id), ObjectClass);
        }

        /// <summary>
        /// The type is fully qualified because inside this namespace the simple name Triggers
        /// resolves to the enclosing Triggers namespace. Unlike the report lookup, this one filters
        /// on id alone and returns null when no row matches.
        /// </summary>
        protected async Task<Brivitro.Repository.EntityFrameworkModel.Models.Triggers> GetObject(int id)
        {
            return await RepositoryContext.Triggers
                .FirstOrDefaultAsync(x => x.TriggerId == id);
        }
    }
}
