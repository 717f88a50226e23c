/*
 * Applies edits to the name, title, description, custom fields and AI-generated descriptions of
 * Tables rows of a single object type. That type is held in ObjectClass, which a caller must set
 * with SetObjectClass before any other call, because the getter throws while it is null. Each
 * update method first loads the row by id and type through GetObject. It then hands the id, the
 * new value, the row and the type to the name or following write service and returns that
 * service's result. PutAiDescriptions works through a batch one item at a time and writes only the
 * items the current user may edit as documentation.
 */
using Brivitro.Persistence.Common.Enums;
using Brivitro.Public.Models.Common.Constants;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.AI.DTO;
using Brivitro.Repository.Services.Features.DatabaseObjects.Tables.Interfaces;
using Brivitro.Repository.Services.Features.Following.Interfaces;
using Brivitro.Repository.Services.SqlServer.Services.WriteServices;
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Threading.Tasks;
using RoleActionType=Brivitro.Persistence.Common.Enums.RoleActionType;

namespace Brivitro.Repository.Services.SqlServer.Features.DatabaseObjects.Tables.Services
{
    using Tables = Brivitro.Repository.EntityFrameworkModel.Models.Tables;
    public class TablesEntityWriteService : BaseWriteService, ITablesEntityWriteService
    { 
        /// <summary>
        /// Receives the custom field, description, title and AI description updates; name changes
        /// go to nameWriteService instead.
        /// </summary>
        private readonly IFollowingDatabaseObjectWriteService writeService;
        private readonly NameWriteService nameWriteService;
        private readonly ITableEntityPermissionService tableEntityPermissionService;
        /// <summary>
        /// Null until SetObjectClass is called; a later call replaces it, so one instance can be
        /// switched to another object type.
        /// </summary>
        private string objectClass;
        public string ObjectClass
        {
            get
            {
                if (this.objectClass != null)
                {
                    return this.objectClass;
                }

                throw new System.Exception("ObjectClass for TablesEntityWriteService is not set");
            }
        }

        /// <summary>
        /// The context goes to the base class and is read back through RepositoryContext in
        /// GetObject.
        /// </summary>
        public TablesEntityWriteService(IFollowingDatabaseObjectWriteService writeService,
            RepositoryDbContext repositoryContext,
            NameWriteService nameWriteService,
            ITableEntityPermissionService tableEntityPermissionService) :
            base(repositoryContext)
        {
            this.writeService = writeService;
            this.nameWriteService = nameWriteService;
            this.tableEntityPermissionService = tableEntityPermissionService;
        }

        public void SetObjectClass(string objectClass)
        {
            this.objectClass = objectClass;
        }

        public async Task<string> UpdateName(int id, string title)
        {
            // GetObject is awaited before the delegate call, so the loaded row, or null when no
            // row of this type has the id, is passed along with the id.
            return await nameWriteService.UpdateName(await GetObject(id), id, title, this.ObjectClass);
        }

        public async Task<string[]> UpdateCustomField(int id, string fieldName, string value)
        {
            return await writeService.UpdateCustomField(id, fieldName, value, await GetObject(id), this.ObjectClass);
        }

        public async Task<string> UpdateDescription(int id, string description)
        {
            return await writeService.UpdateDescription(id, description, await GetObject(id), this.ObjectClass);
        }

        public async Task<string> UpdateTitle(int id, string title)
        {
            return await writeService.UpdateTitle(id, title, await GetObject(id), this.ObjectClass);
        }

        public async Task PutAiDescriptions(IEnumerable<AIDescriptionObject> objects,
            bool saveAsDescription,
            GeneratedByAIEngineDTO generatedByAIEngine)
        {
            foreach (var model in objects)
            {
                // Items the user may not edit are skipped without any error, so a mixed batch
                // writes only its permitted part, and an empty batch writes nothing.
                if (await tableEntityPermissionService
                    .IsUserPermittedToSpecificActionsAsync(model.ObjectId, RoleActionType.RoleAction.DocumentationEdit))
                {
                    // With saveAsDescription the text becomes the normal description and the
                    // engine argument is not used; otherwise it is stored as an AI description
                    // tagged with generatedByAIEngine.
                    if (saveAsDescription)
                    {
                        // Goes through UpdateDescription, which loads the row itself, so the same
                        // permission-checked path serves single and batch description edits.
                        await UpdateDescription(model.ObjectId, model.Value);
                    }
                    else
                    {
                        await writeService.UpdateAiDescription(model.ObjectId, model.Value,
                        await GetObject(model.ObjectId), generatedByAIEngine, this.ObjectClass);
                    }
                }
            }
        }

        protected async Task<Tables> GetObject(int id)
        {
            // Matching on ObjectType as well as TableId means an id that belongs to a row of
            // another object type yields null rather than that row.
            return await RepositoryContext.Tables.FirstOrDefaultAsync(x => x.TableId == id && x.ObjectType.Equals(this.ObjectClass));
        }
    }
}
