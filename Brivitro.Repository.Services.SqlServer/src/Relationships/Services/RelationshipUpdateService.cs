/*
 * Applies edits to an existing relationship. Description, name, title and custom-field changes are
 * delegated to injected writers, together with the loaded entity and the RELATION object class.
 * Update instead maps a full update DTO onto the entity, reconciles its column pairs and saves
 * inside a transaction. The field-level paths load the relationship without its columns. Update
 * includes TablesRelationsColumns, because the column reconciliation matches the loaded pairs by
 * id.
 */
using System;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Following.Interfaces;
using Brivitro.Repository.Services.Features.Relationships;
using Brivitro.Repository.Services.Features.Relationships.DTO;
using Brivitro.Repository.Services.Features.Relationships.Enums;
using Brivitro.Repository.Services.Features.Relationships.Interfaces;
using Brivitro.Repository.Services.Interfaces.Base;
using Brivitro.Repository.Services.JoinDefinitions;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Repository.Services.SqlServer.Services.WriteServices;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace Brivitro.Repository.Services.SqlServer.Features.Relationships.Services
{
    public class RelationshipUpdateService : BaseService, IRelationshipUpdateService
    {
        private IFollowingDatabaseObjectWriteService followingDatabaseObjectWriteService;
        private NameWriteService nameWriteService;
        private readonly IRelationshipColumnsWriteService relationshipColumnsWriteService;
        private readonly ILogger<RelationshipUpdateService> logger;

        public RelationshipUpdateService(RepositoryDbContext repositoryContext,
            IFollowingDatabaseObjectWriteService followingDatabaseObjectWriteService,
            NameWriteService nameWriteService,
            IRelationshipColumnsWriteService relationshipColumnsWriteService,
            ILogger<RelationshipUpdateService> logger) : base(repositoryContext)
        {
            this.followingDatabaseObjectWriteService = followingDatabaseObjectWriteService;
            this.nameWriteService = nameWriteService;
            this.relationshipColumnsWriteService = relationshipColumnsWriteService;
            this.logger = logger;
        }

        /// <summary>
        /// This tag is passed along with every delegated write below.
        /// </summary>
        public string ObjectClass
        {
            get { return "RELATION"; }
        }

        /// <summary>
        /// GetObject is awaited before the writer is called, and its result, which is null for an
        /// unknown id, is handed to the writer as is.
        /// </summary>
        public async Task<string> UpdateDescription(int id, string description)
        {
            return await followingDatabaseObjectWriteService.UpdateDescription(id, description,
                await GetObject(id), ObjectClass);
        }

        /// <summary>
        /// The name writer takes its arguments in a different order from the other writers: entity
        /// first, then id.
        /// </summary>
        public async Task<string> UpdateName(int id, string name)
        {
            return await nameWriteService.UpdateName(await GetObject(id), id, name, ObjectClass);
        }

        public async Task<string> UpdateTitle(int id, string title)
        {
            return await followingDatabaseObjectWriteService.UpdateTitle(id, title,
                await GetObject(id), ObjectClass);
        }

        public async Task<string[]> UpdateCustomField(int id, string fieldName, string value)
        {
            return await followingDatabaseObjectWriteService.UpdateCustomField(id, fieldName, value,
                await GetObject(id), ObjectClass);
        }

        /// <summary>
        /// A MANY PK cardinality is rejected before anything is loaded. An unknown id returns null
        /// without opening a transaction. Otherwise the steps are mapping scalar fields, updating
        /// or removing the existing pairs, and adding new pairs, followed by one save. Any failure
        /// is logged, rolled back and rethrown.
        /// </summary>
        public async Task<TablesRelations> Update(RelationshipUpdateDTO input, int relationshipId)
        {
            if (input.PkType == CardinalityTypeEnum.CardinalityType.MANY)
                throw new NotSupportedException($"Specified PK cardinality is not supported: {input.PkType}");

            // Without the Include, the pair collection would hold no loaded rows. UpdateColumns
            // would then find nothing to update or remove.
            var relationship = await RepositoryContext.TablesRelations.
                Include(tableRelation => tableRelation.TablesRelationsColumns)
                .FirstOrDefaultAsync(x => x.TableRelationId == relationshipId);
            if (relationship == null) return null;
            using (var transaction = RepositoryContext.Database.BeginTransaction())
            {
                try
                {
                    // The mapper's return value replaces the local variable, and the column steps
                    // and the final return use that value.
                    relationship = RelationshipMapper.Map(relationship, input);
                    // Existing pairs are reconciled before new ones are appended. Neither step
                    // saves, so the single SaveChangesAsync below persists scalar fields, edits,
                    // removals and additions together.
                    await relationshipColumnsWriteService.UpdateColumns(input, relationship);
                    relationshipColumnsWriteService.CreateColumns(input, relationship);
                    await RepositoryContext.SaveChangesAsync();
                    transaction.Commit();
                }
                catch (Exception e)
                {
                    logger.LogError(e, "Error updating relationship");
                    transaction.Rollback();
                    throw;
                }
            }
            return relationship;
        }

        /// <summary>
        /// The lookup is tracked and loads no column pairs; it returns null when no relationship
        /// has this id.
        /// </summary>
        private async Task<TablesRelations> GetObject(int id)
        {
            return await RepositoryContext.TablesRelations.FirstOrDefaultAsync(x => x.TableRelationId == id);
        }
    }
}
