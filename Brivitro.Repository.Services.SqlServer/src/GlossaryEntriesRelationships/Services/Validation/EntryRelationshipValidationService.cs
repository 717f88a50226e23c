/*
 * Checks a proposed relationship and gathers every problem into one form-errors object before
 * throwing. A self-relation and the two entry checks run first. The entry checks receive the same
 * errors object so they can add their own messages. The duplicate lookup runs only while no error
 * has been recorded. The type check always runs. For example, source 5, destination 5 and an
 * unknown type gives destination and type errors but no duplicate query.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.GlossaryEntries.Interfaces;
using Brivitro.Repository.Services.Features.GlossaryEntriesRelationships.Interfaces;
using Brivitro.Repository.Services.Features.GlossaryEntriesRelationships.Interfaces.Queries;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.SharedExceptions;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.GlossaryEntriesRelationships.Services.Validation
{
    public class EntryRelationshipValidationService : BaseService, IEntryRelationshipValidationService
    {
        private readonly IEntryRelationshipTypeQueryService entryRelationshipTypeQueryService;
        private readonly IEntryValidationService entryValidationService;
        private readonly IEntryRelationshipQueryService entryRelationshipQueryService;

        public EntryRelationshipValidationService(
            RepositoryDbContext repositoryContext,
            IEntryRelationshipTypeQueryService entryRelationshipTypeQueryService,
            IEntryValidationService entryValidationService,
            IEntryRelationshipQueryService entryRelationshipQueryService
        )
            : base(repositoryContext)
        {
            this.entryRelationshipTypeQueryService = entryRelationshipTypeQueryService;
            this.entryValidationService = entryValidationService;
            this.entryRelationshipQueryService = entryRelationshipQueryService;
        }

        public async Task Validate(int sourceId, int destinationId, int typeId)
        {
            // Errors are only collected up to the final throw, so one call can report several
            // fields at once.
            var errors = new BrivitroFormErrorsException();

            if (sourceId == destinationId)
            {
                errors.Add("destination", "Glossary entry can not be related to itself.");
            }

            await entryValidationService.ValidateEntry(sourceId, "source", "Invalid source entry.", errors);
            await entryValidationService.ValidateEntry(destinationId, "destination", "Invalid destination entry.", errors);

            // This gate keeps the duplicate query from running for pairs that already failed, such
            // as a self-relation or a missing entry.
            if (errors.errors.Count() == 0)
            {
                bool exists = await entryRelationshipQueryService.Get(sourceId, destinationId, typeId).AnyAsync();
                if (exists)
                {
                    errors.Add("exists", "Relationship already exists.");
                }
            }

            // This check sits outside the gate above, so an unknown type is reported even when
            // other errors exist.
            if (!await entryRelationshipTypeQueryService.GetById(typeId).AnyAsync())
            {
                errors.Add("type", "Invalid relationship type.");
            }

            // This is the only place the collected errors are raised, and it runs after every
            // check.
            errors.ThrowIfHasErrors();
        }
    }
}
