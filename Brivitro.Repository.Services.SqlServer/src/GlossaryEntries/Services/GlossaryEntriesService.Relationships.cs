/*
 * Assembles glossary-entry DTOs and the data around them. It builds full entry collections
 * carrying custom fields, permissions, lookups, workflow status, AI descriptions, badges and
 * linked containers. It also gathers related terms in both relationship directions, direct child
 * entries, and data assets linked through glossary mappings. Each method loads its supporting data
 * for the whole batch first, including a single badge query keyed by object id and type, and then
 * builds one DTO per item from those in-memory results.
 */
using Brivitro.Application.Common.Tools;
using Brivitro.Application.Features.Badges.Services;
using Brivitro.Application.Features.Workflows.Interfaces.Queries;
using Brivitro.AccountLicense.Interfaces;
using Brivitro.CommonModels.Models.GlossaryTerms.Models.Mappings;
using Brivitro.LLMs.Embeddings;
using Brivitro.LLMs.Embeddings.Interfaces;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Badges.Extensions;
using Brivitro.Persistence.Features.Badges.Models;
using Brivitro.Persistence.Features.CustomFields.Models;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Public.Models;
using Brivitro.Repository.EntityFrameworkModel;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Repository.Services.Builders;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.Badges.Interfaces;
using Brivitro.Repository.Services.Features.Customizations.DTO;
using Brivitro.Repository.Services.Features.DatabaseObjects.BaseDatabaseObject.Builders;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.DTO;
using Brivitro.Repository.Services.Features.GlossaryEntries.Builders;
using Brivitro.Repository.Services.Features.GlossaryEntries.DTO;
using Brivitro.Repository.Services.Features.GlossaryEntriesRelationships.DTO;
using Brivitro.Repository.Services.Features.GlossaryEntriesRelationships.Extensions;
using Brivitro.Repository.Services.Features.GlossaryEntriesRelationships.Interfaces;
using Brivitro.Repository.Services.Features.InformationArchitecture.LinkedContainers.Interfaces;
using Brivitro.Repository.Services.Features.Lookups.DTO;
using Brivitro.Repository.Services.Features.Parameters.DTO;
using Brivitro.Shared.Enums;
using Brivitro.Repository.Services.SqlServer.Features.GlossaryEntries.Projections;
using Brivitro.Repository.Services.Settings;
using Brivitro.UserContext.Features.Contexts;
using infrastructure.HtmlTools;
using infrastructure.HtmlTools.Sanitization;
using Microsoft.EntityFrameworkCore;
using Brivitro.Repository.Services.Features.GlossaryEntries.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Repository.Services.Features.ObjectsFavorites.Interfaces;
using Brivitro.Shared.Extensions;

namespace Brivitro.Repository.Services.SqlServer.Features.GlossaryEntries.Services
{
    public partial class GlossaryEntriesService : BaseGlossaryEntriesService, IGlossaryEntriesService
    {
        /// <summary>
        /// Builds complete entry DTOs for a batch of already-loaded terms; each awaited call below
        /// fetches its data once for all terms, and the builder chain then reads from those results
        /// per term.
        /// </summary>
        private async Task<CollectionDTO<GlossaryEntryDTO>> ProcessObjectsAsync(List<GlossaryTerms> data, CancellationToken cancellationToken)
        {
            // The id list drives the batch queries for permissions, lookups and badges, so each of
            // them runs once for the whole set of terms.
            var termIds = data.Select(term => term.TermId).ToList();

            var customFields = await GetAllCustomFields(cancellationToken);

            var hasAIDocumentationModule = await licenseModulesService.HasAiAutoDocumentationModule(cancellationToken);

            var workflowStatuses = await workflowStatusQueryService.GetAllStatuses(cancellationToken);

            var termsPermissions = await GetPermissions(termIds);

            var repositoryDatasources = await GetDatasources(cancellationToken);

            // Linked lookups take the datasources fetched on the previous line, so these two calls
            // must stay in this order.
            var linkedLookups = await GetLinkedLookups(termIds, repositoryDatasources, cancellationToken);

            // A single badge query covers every term; each term's badges are then picked out by
            // its id together with the term object type.
            var badges = await badgeLinksQueryService.GetBadgeDefinitionsFiltered(
                termIds.Select(id => new ObjectIdWithType(id, termObjectType)),
                cancellationToken);

            // ToList materializes the DTOs, so the list passed to JoinToObjectDTO holds the same
            // instances that go into the returned collection.
            var objects = data.Select(term => new GlossaryEntryDTOBuilder()
                .SetBaseData(term)
                .SetCustomFields(term, customFields)
                .SetDescription(term)
                .SetMetadata(term)
                .SetAIDescription(term, hasAIDocumentationModule)
                .SetWorkflowStatus(term.WorkflowStatusId, workflowStatuses)
                .SetPermissions(term.TermId, termsPermissions)
                .SetLookups(term.TermId, linkedLookups)
                .SetBadgeDefinitions(
                    badges.GetValueOrEmptyList(term.TermId, termObjectType)
                )
                .Build()).ToList();

            // Runs after the builders finish, on the same DTO list that is returned below.
            await linkedContainersService.JoinToObjectDTO(SharedObjectTypeEnum.ObjectType.Term, objects, cancellationToken);

            // The collection's field definitions come from the same custom-field list that was
            // used for each term's values.
            var customFieldDefinitions = MapToDTO(customFields);

            return new CollectionDTO<GlossaryEntryDTO>(objects, customFieldDefinitions);
        }

        /// <summary>
        /// Relationships are stored with a source and a destination term, so the entry can appear
        /// on either side of a row.
        /// </summary>
        private async Task<List<GlossaryEntryRelationshipDTO>> GetRelatedTerms(int entryId, CancellationToken cancellationToken = default)
        {
            var relationships = await GetRelatedEntries(new[] { entryId }, GlossaryEntryProjections.RelatedTermsGlossaryTermRelationshipsProjection,
                cancellationToken);

            // Where the entry is the source, the destination becomes the related term; where it is
            // the destination, the source does. For example, rows 5→9 and 3→5 for entry 5 yield
            // related terms 9 and 3.
            var destinations = relationships.Where(x => x.SourceTermId == entryId).SelectDestinationDTO();
            var sources = relationships.Where(x => x.DestinationTermId == entryId).SelectSourceDTO();

            // Merges both directions, then orders by the relationship type's Sort value and then
            // by display name, before badges are attached.
            var relatedTerms = destinations.Concat(sources).OrderBy(x => x.Type.Sort).ThenBy(x => x.DisplayName).ToList();

            var badges = await badgeLinksQueryService.GetBadgeDefinitionsFiltered(
                relatedTerms.Select(term => new ObjectIdWithType(term.RelatedGlossaryEntryId, termObjectType)),
                cancellationToken);

            // Badges go onto the nested related entry and are looked up by RelatedGlossaryEntryId
            // rather than by the relationship itself.
            relatedTerms.ForEach(term =>
                term.RelatedGlossaryEntry.BadgeDefinitions = new BadgeDefinitionsContainer(
                    badges.GetValueOrEmptyList(term.RelatedGlossaryEntryId, termObjectType)
                )
            );

            return relatedTerms;
        }

        /// <summary>
        /// Returns only direct children, meaning terms whose ParentId equals the given id. The
        /// projection loads only id, title and type, so the built DTOs carry just base data and
        /// badges.
        /// </summary>
        private async Task<IEnumerable<GlossaryEntryDTO>> GetChildEntries(int parentEntryId, CancellationToken cancellationToken = default)
        {
            var data = await (await glossaryTermsQueryService
            .GetBaseTermsQuery(term => term.ParentId == parentEntryId, cancellationToken))
            .Select(x => new GlossaryTerms
            {
                TermId = x.TermId,
                Title = x.Title,
                Type = x.Type
            }).ToListAsync(cancellationToken);

            var badges = await badgeLinksQueryService.GetBadgeDefinitionsFiltered(
                data.Select(term => new ObjectIdWithType(term.TermId, termObjectType)),
                cancellationToken);

            // The Select is not materialized, so the builders run again each time the result is
            // enumerated; the badge lookup has already been loaded at that point.
            return data.Select(term => new GlossaryEntryDTOBuilder()
                .SetBaseData(term)
                .SetBadgeDefinitions(
                    badges.GetValueOrEmptyList(term.TermId, termObjectType)
                )
                .Build());
        }

        /// <summary>
        /// Gathers every object mapped to the entry, using one helper per object kind, then
        /// attaches badges and sorts the combined list.
        /// </summary>
        private async Task<IEnumerable<LinkedDataAssetDTO>> GetLinkedDataAssets(int entryId, CancellationToken cancellationToken = default)
        {
            var results = new List<LinkedDataAssetDTO>();

            // All mappings for the entry are loaded once, and the same list is handed to every
            // helper, each of which picks out its own object types.
            var glossaryMappingsQueryable = await(from x in RepositoryContext.GlossaryMappings
                where x.TermId == entryId
                select x).Select(GlossaryEntryProjections.LinkedDataGlossaryMappingProjection).ToListAsync(cancellationToken);

            // Only the table, report and column helpers receive these permissions; the
            // procedure/function and parameter helpers are called without them.
            var globalPermissions = await unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(cancellationToken);

            var dataSources = await GetDatasources(cancellationToken);

            results.AddRange(await GetLinkedTables(glossaryMappingsQueryable, globalPermissions, cancellationToken));
            results.AddRange(await GetLinkedReports(glossaryMappingsQueryable, globalPermissions, cancellationToken));
            results.AddRange(await GetLinkedColumns(glossaryMappingsQueryable, globalPermissions, cancellationToken));
            results.AddRange(await GetLinkedProceduresFunctions(glossaryMappingsQueryable, cancellationToken));
            results.AddRange(await GetLinkedParameters(glossaryMappingsQueryable, dataSources, cancellationToken));

            // Turns the tree-folder order into strings so a result's class can be ranked by its
            // index; a class missing from the list gets -1 and sorts first.
            var orderedObjectTypes = SharedObjectTypeEnum.GetTreeFoldersInOrder().Select(x => SharedObjectTypeEnum.TypeToString(x)).ToList();
            var badges = await badgeLinksQueryService.GetBadgeDefinitionsFiltered(results.Select(GetObjectIdWithType).ToList(), cancellationToken);

            results.ForEach(result =>
                result.BadgeDefinitions = new BadgeDefinitionsContainer(
                    badges.GetValueOrEmptyList(GetObjectIdWithType(result))
                )
            );

            // Sorts by folder order, then database title, then name. Columns are compared as
            // "Parent.Column", so in one database "Customers.Name" comes before "Orders.Id".
            return results
                .OrderBy(x => orderedObjectTypes.IndexOf(x.LinkedDataAssetClass.Value))
                .ThenBy(x => x.DatabaseTitle)
                .ThenBy(x => x.LinkedDataAssetClass.Value.Equals(SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column))
                    ? x.LinkedColumn?.ParentDatabaseObject.Name + "." + x.LinkedColumn?.Name
                    : x.LinkedDatabaseObject?.Name);
        }

        /// <summary>
        /// Picks which nested object supplies the id and type for badge lookup. Columns use
        /// LinkedColumn, parameters use LinkedParameter with its Class as the type, and every other
        /// class uses LinkedDatabaseObject, which must therefore be set for that class.
        /// </summary>
        private static ObjectIdWithType GetObjectIdWithType(LinkedDataAssetDTO dto)
        {
            var type = SharedObjectTypeEnum.StringToType(dto.LinkedDataAssetClass.Value);
            switch (type)
            {
                case SharedObjectTypeEnum.ObjectType.Column:
                    return new ObjectIdWithType(dto.LinkedColumn.Id, dto.LinkedColumn.Type.Value);
                case SharedObjectTypeEnum.ObjectType.Parameter:
                    return new ObjectIdWithType(dto.LinkedParameter.Id, dto.LinkedParameter.Class.Value);
                default:
                    return new ObjectIdWithType(dto.LinkedDatabaseObject.Id, dto.LinkedDatabaseObject.Type.Value);
            }
        }

        /// <summary>
        /// Handles the mapped objects whose types live in the Tables table, and returns them
        /// visible to the current user under the documentation-view filter.
        /// </summary>
        private async Task<IEnumerable<LinkedDataAssetDTO>> GetLinkedTables(
            IList<GlossaryMappings> glossaryMappingsQueryable,
            IPermissionsFull globalPermissions,
            CancellationToken ct = default
        )
        {
            // The type enums are converted to strings so they can match the ObjectType strings
            // stored on the mappings.
            var validTypes = SharedObjectTypeEnum.GetTypesStoredInTablesTable()
                .Select(x => SharedObjectTypeEnum.TypeToString(x)).ToArray();

            var objectsQueryable = FilterLinkedObjectQueryable(glossaryMappingsQueryable, validTypes);

            var ids = objectsQueryable.Select(x => x.ObjectId).ToList();
            // Returning early when there are no ids skips the database query entirely.
            if (!ids.Any())
                return Array.Empty<LinkedDataAssetDTO>();

            // Tables the user may not see under the documentation view are dropped here, so their
            // mappings simply produce no result.
            var query=(from x in RepositoryContext.Tables
                    where ids.Contains(x.TableId)
                    select x).FilterByDocumentationView(RepositoryContext, currentUserService, globalPermissions);

            var data = await query.Select(GlossaryEntryProjections.LinkedTableProjection).ToListAsync(ct);

            return data.Select(x =>
            {
                // Each loaded table is matched back to its mapping by object id; if several
                // mappings share a table id, First takes the mapping id and description from the
                // first match.
                var rawLink = objectsQueryable.First(y => x.TableId == y.ObjectId);

                // Id holds the mapping id, not the table id; the table's own id sits on
                // LinkedDatabaseObject.
                var dto = new LinkedDataAssetDTO
                {
                    Id = rawLink.MappingId,
                    Comment = GetPlainDescription(rawLink.Description),
                    LinkedDataAssetClass = ClassService.GetClass(rawLink.ObjectType),
                    LinkedDatabaseObject = new BaseDatabaseObjectDTOBuilder<BaseObjectDTO>().BuildLinkedDataAsset(x,
                        ShowSchemaService.GetShowSchema(x.Database.ShowSchema, x.Database.ShowSchemaOverride)),
                    LinkedColumn = null,
                };
                // Copies the built object's display name to the top level of the DTO.
                dto.DisplayName = dto.LinkedDatabaseObject.DisplayName;
                return dto;
            });
        }
    }
}
