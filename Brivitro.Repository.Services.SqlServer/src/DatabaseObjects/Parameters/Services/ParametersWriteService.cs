/*
 * Writes custom field values and descriptions for parameter records. It loads the entity and
 * passes it, with the fixed object class PARAMETER, to the shared database object write service,
 * and returns that service's result as is.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.DatabaseObjects.Parameters.Interfaces;
using Brivitro.Repository.Services.Interfaces;
using Brivitro.Repository.Services.SqlServer.Services;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.DatabaseObjects.Parameters.Services
{
    public class ParametersWriteService : BaseService, IParameterWriteService
    {
        protected IDatabaseObjectWriteService writeService;
        readonly string objectClass = "PARAMETER";
        
        public ParametersWriteService(
            RepositoryDbContext repositoryContext,
            IDatabaseObjectWriteService databaseObjectWriteService)
            : base(repositoryContext)
        {
            writeService = databaseObjectWriteService;
        }
        
        public async Task<string[]> UpdateCustomField(int id, string fieldName, string value)
        {
            // The entity load is awaited while the arguments are evaluated, so it finishes before
            // the write service is called.
            return await writeService.UpdateCustomField(id, fieldName, value, await GetObject(id), objectClass);
        }

        public async Task<string> UpdateDescription(int id, string description)
        {
            return await writeService.UpdateDescription(id, description, await GetObject(id), objectClass);
        }
        
        protected async Task<Brivitro.Repository.EntityFrameworkModel.Models.Parameters> GetObject(int id)
        {
            // Yields null when no parameter has this id, and that null is passed on to the write
            // service unchanged.
            return await RepositoryContext.Parameters.FirstOrDefaultAsync(x => x.ParameterId == id);
        }
    }
}
