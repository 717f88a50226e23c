/*
 * Builds data for a glossary term's overview: the term with its parent, and the procedures and
 * functions linked to it. For the links, the term's mappings are cut down to object types held in
 * the procedures table. Their object ids then select procedures the current user may view in
 * documentation. Each procedure is paired back with its mapping to build one DTO.
 */
using Brivitro.Application.Common.Tools;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.DatabaseObjects.BaseDatabaseObject.Builders;
using Brivitro.Repository.Services.Features.GlossaryEntries.DTO;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.GlossaryEntries.Services
{
    public partial class GlossaryEntriesService
    {
        // The term of the overview with its parent term; null when no term has this id.
        private Task<GlossaryTerms> FetchOverviewDataFromDatabase(int entryId, CancellationToken ct)
        {
            // Include loads the parent term in the same query.
            return glossaryTermsQueryService.GetTermById(entryId)
                .Include(x => x.Parent)
                .FirstOrDefaultAsync(ct);
        }

        /// <summary>
        /// Works like GetLinkedReports for the procedures and functions linked to the term that the
        /// user may view in documentation.
        /// </summary>
        private async Task<IEnumerable<LinkedDataAssetDTO>> GetLinkedProceduresFunctions(
            IList<GlossaryMappings> glossaryMappingsQueryable,
            CancellationToken cancellationToken = default)
        {
            // Types are turned into their string form to match the mappings' object type values.
            var types = SharedObjectTypeEnum.GetTypesStoredInProceduresTable().Select(x => SharedObjectTypeEnum.TypeToString(x));
            var objectsQueryable = FilterLinkedObjectQueryable(glossaryMappingsQueryable, types);

            var ids = objectsQueryable.Select(x => x.ObjectId).ToList();
            // No matching mappings means the procedures query is skipped.
            if (!ids.Any())
            {
                return [];
            }

            // The view filter may drop procedures, so the result can be shorter than ids; Database
            // is loaded for its show-schema settings.
            var response = await RepositoryContext.Procedures
                .Where(x => ids.Contains(x.ProcedureId))
                .FilterByDocumentationView(RepositoryContext, currentUserService)
                .Include(x => x.Database)
                .ToListAsync(cancellationToken);

            return response.Select(x =>
            {
                // This cannot fail, since every id came from these mappings; if one procedure has
                // several mappings, only the first is used.
                var glossaryMappings = objectsQueryable.First(y => x.ProcedureId == y.ObjectId);
                var linkedDTO = new LinkedDataAssetDTO()
                {
                    Id = glossaryMappings.MappingId,
                    Comment = GetPlainDescription(glossaryMappings.Description),
                    LinkedDataAssetClass = ClassService.GetClass(glossaryMappings.ObjectType),
                    LinkedDatabaseObject = new BaseDatabaseObjectDTOBuilder<BaseObjectDTO>()
                        .BuildLinkedDataAsset(x, ShowSchemaService.GetShowSchema(x.Database.ShowSchema, x.Database.ShowSchemaOverride)),
                    LinkedColumn = null,
                };
                // Set after construction because the initializer cannot read LinkedDatabaseObject.
                linkedDTO.DisplayName = linkedDTO.LinkedDatabaseObject.DisplayName;
                return linkedDTO;
            }).ToList();
        }
    }
}
