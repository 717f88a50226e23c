/*
 * Supplies glossary-entry specifics to the custom-field hooks of the base service it extends.
 * Classification custom fields are accepted unconditionally, custom-field data is looked up by
 * term ID in the glossary terms table, and only fields flagged for term visibility are used.
 * Derived classes also receive the mapping query service and a helper that turns a missing lookup
 * result into ObjectNotFoundException.
 */
using Brivitro.Application.Common.Exceptions;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.GlossaryEntryMappings.Interfaces;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Repository.Services.Tools;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.GlossaryEntries.Services
{
    public class BaseGlossaryEntriesService : ObjectCustomFieldsService
    {
        protected readonly IGlossaryMappingsQueryService glossaryMappingsQueryService;
        public BaseGlossaryEntriesService(RepositoryDbContext repositoryContext,
            IGlossaryMappingsQueryService glossaryMappingsQueryService) : base(repositoryContext)
        {
            this.glossaryMappingsQueryService = glossaryMappingsQueryService;
        }

        protected override bool ClassificationCustomFieldsCondition()
        {
            // The condition is true for every glossary entry, so there is no per-entry rule to
            // evaluate.
            return true;
        }

        protected override async Task<CustomFieldsData> GetCustomFieldsData(int id,
            SharedObjectTypeEnum.ObjectType objectType)
        {
            CheckingParameters.CheckIfNonNegativeId(id);

            var entry = await RepositoryContext.GlossaryTerms.FirstOrDefaultAsync(x => x.TermId == id);

            // A missing term becomes ObjectNotFoundException carrying the requested id. For
            // example, id 7 gives "Glossary entry with provided ID (7) does not exist."
            if (entry == null)
            {
                throw new ObjectNotFoundException($"Glossary entry with provided ID ({id}) does not exist.");
            }

            return entry;
        }

        /// <summary>
        /// Only custom fields whose TermVisibility equals true pass the predicate.
        /// </summary>
        protected override Expression<Func<CustomFields, bool>> GetVisibilityPredicate()
            => predicate => predicate.TermVisibility == true;

        /// <summary>
        /// Any non-null value passes. A null value throws ObjectNotFoundException naming the id, so
        /// callers can pass the result of a FirstOrDefault lookup directly.
        /// </summary>
        protected void CheckIfEntryExists(object entryValue, int id)
        {
            if (entryValue == null)
            {
                throw new ObjectNotFoundException($"Entry with provided ID ({id}) does not exist.");
            }
        }
    }
}
