/*
 * Writes links between glossary terms and objects or their elements, stored as GlossaryMappings
 * rows. LinkObjects starts from one term and adds or removes links to objects that the links
 * validation service accepts as term-linkable. LinkEntries starts from one object and element and
 * adds or removes the terms that the term validation service returns. Both compare the request
 * with the stored mappings, so only missing links are inserted and only stored ones are removed,
 * and both save once at the end. The two Delete overloads each remove a single mapping, found
 * either by its full key or by its mapping ID.
 */
using Brivitro.Application.Common.Exceptions;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.GlossaryEntries.Interfaces;
using Brivitro.Repository.Services.Features.GlossaryEntryMappings.DTO;
using Brivitro.Repository.Services.Features.GlossaryEntryMappings.Interfaces;
using Brivitro.Repository.Services.Features.GlossaryEntryMappings.Models.Commands;
using Brivitro.Repository.Services.Features.LinkedAssets.Extensions;
using Brivitro.Repository.Services.Features.LinkedAssets.Interfaces;
using Brivitro.Repository.Services.Features.LinkedAssets.Models;
using Brivitro.Repository.Services.Settings;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.SharedExceptions;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.GlossaryEntryMapping.Services
{
    public class EntryMappingWriteService : BaseService, IEntryMappingWriteService
    {
        private readonly ILinksValidationService linksValidationService;
        private readonly ITermValidationService termsValidationService;

        public EntryMappingWriteService(
            RepositoryDbContext repositoryContext,
            ILinksValidationService linksValidationService,
            ITermValidationService termsValidationService)
            : base(repositoryContext)
        {
            this.linksValidationService = linksValidationService;
            this.termsValidationService = termsValidationService;
        }

        public async Task LinkObjects(LinkObjectsCommand cmd)
        {
            // Include loads the term's current mappings, so the add and remove sets can be
            // computed in memory against them.
            var term = await RepositoryContext.GlossaryTerms
                .Include(x => x.GlossaryMappings)
                .FirstOrDefaultAsync(x => x.TermId == cmd.EntryId);

            if (term == null)
            {
                BrivitroFormErrorsException errors = new BrivitroFormErrorsException();
                // A missing term is reported as a form error under the "entry" key, not as
                // ObjectNotFoundException.
                errors.Add("entry", $"Invalid glossary entry.");
                errors.ThrowIfHasErrors();
            }

            // A link is kept only if its support reports IsTermLinkable. GetValueOrDefault treats
            // a null flag as false.
            var validLinks = await this.linksValidationService.ValidateLinks(cmd.ObjectsToLink, support => support.IsTermLinkable.GetValueOrDefault());
            // Valid links become mapping rows for this term, and ExceptLinks filters them against
            // the mappings the term already has.
            var inputToLink = validLinks.ValidLinks
                .MapToGlossaryMapping(term.TermId)
                .ExceptLinks(term.GlossaryMappings);

            RepositoryContext.AddRange(inputToLink);

            // Unlink requests go through the same validation and linkability predicate as link
            // requests.
            var validLinksToUnlink = await this.linksValidationService.ValidateLinks(cmd.ObjectsToUnlink, support => support.IsTermLinkable.GetValueOrDefault());

            // The rows to remove are taken from term.GlossaryMappings, which the context is
            // already tracking, so RemoveRange deletes those stored rows.
            var unlinked = term.GlossaryMappings.InterceptLinks(validLinksToUnlink.ValidLinks);
            RepositoryContext.RemoveRange(unlinked);

            // Inserts and deletes are committed together in one SaveChangesAsync.
            await RepositoryContext.SaveChangesAsync();
        }

        public async Task LinkEntries(LinkEntriesCommand cmd)
        {
            // Link and unlink ids are validated in one call. Union also removes ids repeated
            // across the two lists.
            List<int> editableTerms = await termsValidationService.Exists(cmd.EntryIdsToLink.Union(cmd.EntryIdsToUnlink));
            // An empty result ends the call with nothing written.
            if (editableTerms?.Any() == false)
            {
                return;
            }

            // Loads the mappings stored for exactly this object and element key. These are the
            // rows the link and unlink sets are compared against.
            var currentTermMappings = await RepositoryContext.GlossaryMappings
                .Where(x => x.ObjectId == cmd.ObjectId
                            && x.ObjectType == cmd.ObjectType
                            && x.ElementId == cmd.ElementId
                            && x.ElementType == cmd.ElementType)
                .ToListAsync();

            // Only ids returned by the validation are kept. For example, link [1,2,3] with
            // editable [1,2] yields rows for 1 and 2.
            var valuesToLink = cmd.EntryIdsToLink
                .Where(y => editableTerms.Contains(y))
                .Select(x => new GlossaryMappings
                {
                    ObjectId = cmd.ObjectId,
                    ObjectType = cmd.ObjectType,
                    ElementId = cmd.ElementId,
                    ElementType = cmd.ElementType,
                    TermId = x
                });

            // These objects only carry the TermIds to drop. The rows actually removed come from
            // currentTermMappings.
            var valuesToUnlink = cmd.EntryIdsToUnlink
                .Where(y => editableTerms.Contains(y))
                .Select(x => new GlossaryMappings
                {
                    ObjectId = cmd.ObjectId,
                    ObjectType = cmd.ObjectType,
                    ElementId = cmd.ElementId,
                    ElementType = cmd.ElementType,
                    TermId = x
                });

            // ExceptBy drops ids already stored and yields distinct keys, so a repeated id adds
            // one row. Continuing the example, if TermId 2 is already stored, only 1 is added.
            var valuesDiffToLink = valuesToLink.ExceptBy(currentTermMappings.Select(x => x.TermId), x => x.TermId);
            RepositoryContext.GlossaryMappings.AddRange(valuesDiffToLink);

            // IntersectBy picks from the loaded rows, so ids that are not stored are ignored. For
            // example, unlinking [2,5] when only 2 is stored removes just the row for 2.
            var valuesDiffToUnlink = currentTermMappings.IntersectBy(valuesToUnlink.Select(x => x.TermId), x => x.TermId);
            RepositoryContext.GlossaryMappings.RemoveRange(valuesDiffToUnlink);

            await RepositoryContext.SaveChangesAsync();
        }

        /// <summary>
        /// Any failure, including the not-found case and save errors, is rethrown as
        /// ObjectNotFoundException with only the original message.
        /// </summary>
        public async Task Delete(EntryMappingDTO input)
        {
            try
            {
                // ElementType is part of this filter, as in LinkEntries.
                var mapping =
                    await RepositoryContext.GlossaryMappings.FirstOrDefaultAsync(
                        x =>
                        x.ObjectId == input.ObjectId && x.TermId == input.EntryId && x.ObjectType.Equals(input.ObjectType) &&
                        x.ElementId == input.ElementId && x.ElementType == input.ElementType);

                if (mapping == null)
                {
                    throw new ObjectNotFoundException($"Invalid object data.");
                }

                RepositoryContext.GlossaryMappings.Remove(mapping);
                await RepositoryContext.SaveChangesAsync();
            }
            catch (Exception e)
            {
                throw new ObjectNotFoundException(e.Message);
            }
        }

        /// <summary>
        /// Deletes by primary key. Unlike the other overload, save errors propagate unchanged.
        /// </summary>
        public async Task Delete(int mappingId)
        {
            var mapping = await RepositoryContext.GlossaryMappings.FirstOrDefaultAsync(x => x.MappingId == mappingId);

            if (mapping == null)
            {
                throw new ObjectNotFoundException($"Invalid object data.");
            }

            RepositoryContext.GlossaryMappings.Remove(mapping);
            await RepositoryContext.SaveChangesAsync();
        }

    }
}
