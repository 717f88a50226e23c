/*
 * Presents one entry point for relationship writes. Create and every update call are forwarded
 * unchanged to the injected create and update services. Delete is implemented here directly
 * against the context. It removes the relationship's column pairs and ERD links along with the
 * relationship row, and commits all of them in one SaveChangesAsync.
 */
using System.Threading.Tasks;
using Brivitro.Application.Common.Exceptions;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Relationships.DTO;
using Brivitro.Repository.Services.Features.Relationships.Interfaces;
using Brivitro.Repository.Services.SqlServer.Services;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;

namespace Brivitro.Repository.Services.SqlServer.Features.Relationships.Services
{
    public class RelationshipWriteService : BaseService, IRelationshipWriteService
    {
        private readonly IRelationshipCreateService createService;
        private readonly IRelationshipUpdateService updateService;

        /// <summary>
        /// Same object class tag as the one the update service sends to its writers.
        /// </summary>
        public string ObjectClass { get => "RELATION"; }

        public RelationshipWriteService(RepositoryDbContext repositoryContext,
                                        IRelationshipCreateService relationshipCreateService,
                                        IRelationshipUpdateService relationshipUpdateService) : base(repositoryContext)
        {
            createService = relationshipCreateService;
            updateService = relationshipUpdateService;
        }

        public async Task<RelationshipDTO> Create(RelationshipCreateDTO model)
        {
            return await createService.Create(model);
        }

        public async Task<TablesRelations> Update(RelationshipUpdateDTO input, int relationshipID)
        {
            return await updateService.Update(input, relationshipID);
        }

        public async Task<string[]> UpdateCustomField(int id, string fieldName, string value)
        {
            return await updateService.UpdateCustomField(id, fieldName, value);
        }

        public async Task<string> UpdateDescription(int id, string description)
        {
            return await updateService.UpdateDescription(id, description);
        }

        public async Task<string> UpdateName(int id, string name)
        {
            return await updateService.UpdateName(id, name);
        }

        public async Task<string> UpdateTitle(int id, string title)
        {
            return await updateService.UpdateTitle(id, title);
        }
        
        /// <summary>
        /// An unknown id throws ObjectNotFoundException. A relationship whose Source is DBMS in any
        /// letter case is refused with NotSupportedException. Example: a Source of "dbms" becomes
        /// "DBMS" and is refused. A null Source makes the ?. chain yield null, the ?? turns that
        /// into false, and the deletion goes ahead.
        /// </summary>
        public async Task Delete(int id)
        {
            var entry = await RepositoryContext.TablesRelations.FirstOrDefaultAsync(x => x.TableRelationId == id);
            if (entry == null)
            {
                throw new ObjectNotFoundException();
            }

            if (entry.Source?.ToUpper()?.Equals("DBMS") ?? false)
            {
                throw new System.NotSupportedException();
            }

            // Dependent pair rows and ERD link rows are loaded explicitly so they can be marked
            // for deletion in the same save as the relationship.
            var relationshipColumns =
                await RepositoryContext
                    .TablesRelationsColumns
                    .Where(x => x.TableRelationId == id).ToListAsync();

            var erdLinks =
                await RepositoryContext
                .ErdLinks
                .Where(x => x.RelationId == id).ToListAsync();

            // The count checks call the local functions declared at the end of the method; these
            // read the lists loaded above.
            if (relationshipColumns != null && relationshipColumnsCount() > 0)
                RepositoryContext.TablesRelationsColumns.RemoveRange(relationshipColumns);

            if (erdLinks != null && erdLinksCount() > 0)
                RepositoryContext.ErdLinks.RemoveRange(erdLinks);

            RepositoryContext.TablesRelations.Remove(entry);
            // One SaveChangesAsync issues all the deletes together. No explicit transaction is
            // opened here, unlike in the create and update paths.
            await RepositoryContext.SaveChangesAsync();

            int relationshipColumnsCount()
            {
                return relationshipColumns.Count();
            }
            int erdLinksCount()
            {
                return erdLinks.Count();
            }
        }
    }
}
