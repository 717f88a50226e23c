/*
 * Creates, deletes and re-describes glossary term relationship rows through the shared database
 * context. Create calls the injected validator first, so invalid or duplicate relationships throw
 * before anything is added. It then returns the RelationshipId read back after the save. Delete
 * removes a row by key without loading it, while UpdateDescription loads the row through GetObject
 * and passes it to a description writer that works on the same context.
 */
using Brivitro.Application.Common.Exceptions;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.GlossaryEntriesRelationships.DTO;
using Brivitro.Repository.Services.Features.GlossaryEntriesRelationships.Interfaces;
using Brivitro.Repository.Services.Interfaces.Base;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Repository.Services.SqlServer.Services.WriteServices;
using Microsoft.EntityFrameworkCore;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.GlossaryEntriesRelationships.Services
{
    public class GlossaryEntriesRelationshipWriteService
        : BaseService,
            IEntryRelationshipWriteService,
            ICreateService<EntryRelationshipCreateDTO>,
            IDescriptionUpdateService,
            IDeleteService
    {
        private readonly PlainDescriptionWriteService plainDescriptionWrite;
        private readonly IEntryRelationshipValidationService entryRelationshipValidationService;

        public GlossaryEntriesRelationshipWriteService(
            RepositoryDbContext repositoryContext,
            IEntryRelationshipValidationService entryRelationshipValidationService
        )
            : base(repositoryContext)
        {
            // The description writer is built here rather than injected, and it is given this
            // service's context, so its changes go through the same tracking context.
            this.plainDescriptionWrite = new PlainDescriptionWriteService(repositoryContext);
            this.entryRelationshipValidationService = entryRelationshipValidationService;
        }

        public async Task<int> Create(EntryRelationshipCreateDTO input)
        {
            // Validate throws when any check fails, so a failed call never reaches Add or
            // SaveChangesAsync.
            await entryRelationshipValidationService.Validate(input.SourceId, input.DestinationId, input.TypeId);

            var relation = new GlossaryTermRelationships
            {
                SourceTermId = input.SourceId,
                DestinationTermId = input.DestinationId,
                TypeId = input.TypeId,
                Description = input.Comment,
            };

            RepositoryContext.GlossaryTermRelationships.Add(relation);
            await RepositoryContext.SaveChangesAsync();
            // The key is read only after SaveChangesAsync, so it is whatever value the save wrote
            // back to the tracked entity.
            return relation.RelationshipId;
        }

        public async Task Delete(int id)
        {
            try
            {
                // A stub carrying only the key is attached and marked deleted, so no read of the
                // row is needed before the delete statement.
                var entityToDelete = new GlossaryTermRelationships { RelationshipId = id };
                RepositoryContext.GlossaryTermRelationships.Attach(entityToDelete);
                RepositoryContext.GlossaryTermRelationships.Remove(entityToDelete);
                await RepositoryContext.SaveChangesAsync();
            }
            catch (System.Exception e)
            {
                // Every exception, whatever its cause, is reported as ObjectNotFoundException and
                // keeps only the original message.
                throw new ObjectNotFoundException(e.Message);
            }
        }

        public async Task<string> UpdateDescription(int id, string description)
        {
            // GetObject throws ObjectNotFoundException for an unknown id before the writer is
            // called.
            var result = await plainDescriptionWrite.UpdateDescription(await GetObject(id), description);
            // The null-conditional returns null when the writer returns no object.
            return result?.Description;
        }

        private async Task<GlossaryTermRelationships> GetObject(int id)
        {
            GlossaryTermRelationships result = await RepositoryContext.GlossaryTermRelationships.FirstOrDefaultAsync(x => x.RelationshipId == id);
            if (result == null)
            {
                throw new ObjectNotFoundException();
            }

            return result;
        }
    }
}
