/*
 * Creates a relationship and its column pairs inside one database transaction. It returns the
 * result as a DTO with the column-pair joins filled in. The relationship row is added and saved
 * first. The pairs are then appended through a column writer that shares this context, and a
 * second save persists them. A failure in either save rolls both back.
 */
using System;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Relationships;
using Brivitro.Repository.Services.Features.Relationships.DTO;
using Brivitro.Repository.Services.Features.Relationships.Enums;
using Brivitro.Repository.Services.Features.Relationships.Extensions;
using Brivitro.Repository.Services.Features.Relationships.Interfaces;
using Brivitro.Repository.Services.JoinDefinitions;
using Brivitro.Repository.Services.SqlServer.Services;

namespace Brivitro.Repository.Services.SqlServer.Features.Relationships.Services
{
    public class RelationshipCreateService : BaseService, IRelationshipCreateService
    {
        /// <summary>
        /// This writer is built over this service's own context rather than injected, so its
        /// changes are saved by the SaveChangesAsync calls below and fall inside the same
        /// transaction.
        /// </summary>
        private readonly RelationshipColumnsWriteService relationshipColumnsService;

        public RelationshipCreateService(RepositoryDbContext repositoryContext) : base(repositoryContext)
        {
            relationshipColumnsService = new RelationshipColumnsWriteService(this.RepositoryContext);
        }

        public async Task<RelationshipDTO> Create(RelationshipCreateDTO model)
        {
            // A MANY PK cardinality is rejected before anything is written.
            if (model.PkType == CardinalityTypeEnum.CardinalityType.MANY)
            {
                throw new NotSupportedException($"Specified PK cardinality is not supported: {model.PkType}");
            }
            var relationship = RelationshipMapper.Map(model);
            using (var transaction = RepositoryContext.Database.BeginTransaction())
            {
                try
                {
                    RepositoryContext.TablesRelations.Add(relationship);
                    // Saving here puts the relationship row in place before the pairs are created;
                    // the pairs are written by the second save.
                    await RepositoryContext.SaveChangesAsync();
                    relationshipColumnsService.CreateColumns(model, relationship);
                    await RepositoryContext.SaveChangesAsync();
                    transaction.Commit();
                }
                catch (Exception)
                {
                    // Rolling back undoes the first save as well, and the bare throw rethrows the
                    // original exception with its stack trace intact.
                    transaction.Rollback();
                    throw;
                }
            }
            // Mapping runs on the tracked entity after commit and requests the column pairs and
            // their columns; the first SelectDTO argument is passed as null.
            return relationship.SelectDTO(null, new[]
            {
                RelationshipsJoinsEnum.RelationshipsJoins.RelationshipColumnPairs,
                RelationshipsJoinsEnum.RelationshipsJoins.RelationshipColumnPairsColumns
            });
        }
    }
}
