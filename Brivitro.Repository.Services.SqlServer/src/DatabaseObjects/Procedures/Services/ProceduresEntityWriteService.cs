/*
 * Updates custom fields, descriptions and titles for rows of the Procedures table that share one
 * object type, chosen at run time. An instance carries the object class as state. SetObjectClass
 * must run before any update, because both the entity lookup and the write service call read
 * ObjectClass, which throws while no class is set. Each update loads the matching row and hands
 * it, along with the class, to the injected write service.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Following.Interfaces;
using Brivitro.Repository.Services.Features.DatabaseObjects.Procedures.Interfaces;
using Brivitro.Repository.Services.Interfaces;
using Brivitro.Repository.Services.SqlServer.Services;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.DatabaseObjects.Procedures.Services
{
    public class ProceduresEntityWriteService : BaseService, IProceduresEntityWriteService, IManyObjectTypeService
    {
        private readonly IFollowingDatabaseObjectWriteService writeService;
        private string objectClass;
        public string ObjectClass
        {
            get
            {
                if (objectClass is not null)
                {
                    return objectClass;
                }

                // Reached when SetObjectClass was never called or was given null.
                throw new Exception("ObjectClass for ProceduresEntityWriteService is not set");
            }
        }
        public ProceduresEntityWriteService(
            RepositoryDbContext repositoryContext,
            IFollowingDatabaseObjectWriteService databaseObjectWriteService)
            : base(repositoryContext)
        {
            writeService = databaseObjectWriteService;
        }

        public void SetObjectClass(string objectClass)
        {
            this.objectClass = objectClass;
        }
        public async Task<string[]> UpdateCustomField(int id, string fieldName, string value)
        {
            return await writeService.UpdateCustomField(id, fieldName, value, await GetObject(id), ObjectClass);
        }

        public async Task<string> UpdateDescription(int id, string description)
        {
            return await writeService.UpdateDescription(id, description, await GetObject(id), ObjectClass);
        }

        public async Task<string> UpdateTitle(int id, string title)
        {
            return await writeService.UpdateTitle(id, title, await GetObject(id), ObjectClass);
        }

        protected async Task<Brivitro.Repository.EntityFrameworkModel.Models.Procedures> GetObject(int id)
        {
            // The row must match both the id and the object type, so an id whose row has another
            // ObjectType gives null, just as a missing id does.
            return await RepositoryContext.Procedures.FirstOrDefaultAsync(x => x.ProcedureId == id && x.ObjectType.Equals(ObjectClass));
        }
    }
}
