/*
 * Builds the glossary term's linked report, column and parameter entries, and offers small helpers
 * for term descriptions, ratings, term relationships and glossary or data source lookups. Each
 * linked-asset method filters the in-memory mappings by type and collects their IDs. It returns
 * early when there are none. Otherwise it queries the repository context through the
 * documentation-view permission filter and a projection, then pairs each row with its mapping to
 * build a LinkedDataAssetDTO. The filter helpers return lazy enumerables over the list, so they
 * are re-evaluated each time they are enumerated.
 */
using System.Linq.Expressions;
using Brivitro.Application.Common.Tools;
using Brivitro.Application.Features.Workflows.Interfaces.Queries;
using Brivitro.Persistence;
using Brivitro.Persistence.Common;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.AI.DTO;
using Brivitro.Repository.Services.Features.DatabaseObjects.BaseDatabaseObject.Builders;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.Builders;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.DTO;
using Brivitro.Repository.Services.Features.DatabaseObjects.Parameters.Builders;
using Brivitro.Repository.Services.Features.DatabaseObjects.Parameters.DTO;
using Brivitro.Repository.Services.Features.Feedback.DTO;
using Brivitro.Repository.Services.Features.Feedback.Interfaces;
using Brivitro.Repository.Services.Features.GlossaryEntries.DTO;
using Brivitro.Repository.Services.Features.GlossaryEntries.Interfaces;
using Brivitro.Repository.Services.Features.GlossaryEntries.Interfaces.Queries;
using Brivitro.Repository.Services.JoinDefinitions;
using Brivitro.Repository.Services.JoinMethods;
using Brivitro.Repository.Services.Settings;
using Brivitro.Repository.Services.SqlServer.Features.GlossaryEntries.Projections;
using Brivitro.Shared.Enums;
using Brivitro.UserContext.Features.User;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.GlossaryEntries.Services
{
    public partial class GlossaryEntriesService : BaseGlossaryEntriesService, IGlossaryEntriesService
    {
        /// <summary>
        /// Returns one DTO per visible report linked at object level; the DTO carries the mapping's
        /// id and comment and the built report object.
        /// </summary>
        private async Task<IEnumerable<LinkedDataAssetDTO>> GetLinkedReports(
            IList<GlossaryMappings> glossaryMappingsQueryable,
            IPermissionsFull globalPermissions,
            CancellationToken cancellationToken = default)
        {
            // Converts every type stored in the reports table to its string form, because mappings
            // hold ObjectType as a string.
            var types = Shared.Enums.SharedObjectTypeEnum.GetTypesStoredInReportsTable().Select(x => Shared.Enums.SharedObjectTypeEnum.TypeToString(x));
            var objectsQueryable =
                FilterLinkedObjectQueryable(glossaryMappingsQueryable, types);

            // Materialised so EF can translate the Contains below into a SQL IN list over a fixed
            // set of values.
            var ids = objectsQueryable.Select(x => x.ObjectId).ToList();

            // No report mappings means no database round trip is needed.
            if (!ids.Any())
            {
                return [];
            }

            // Reports the user may not view under globalPermissions are dropped here, so their
            // mappings produce no DTO at all.
            var response = await RepositoryContext.Reports
                .Where(x => ids.Contains(x.ReportId))
                .FilterByDocumentationView(RepositoryContext, currentUserService, globalPermissions)
                .Select(GlossaryEntryProjections.LinkedReportsProjection)
                .ToListAsync(cancellationToken);
            
            // The Select is deferred, so the DTOs are built only when the caller enumerates the
            // result.
            return response
                .Select(x =>
                {
                    // This cannot fail, because every returned ReportId came from ids. If two
                    // mappings point at the same report, only the first one's id and comment are
                    // used.
                    var glossaryMappings = objectsQueryable.First(y => x.ReportId == y.ObjectId);
                    
                    var linkedDTO = new LinkedDataAssetDTO()
                    {
                        Id = glossaryMappings.MappingId,
                        Comment = GetPlainDescription(glossaryMappings.Description),
                        LinkedDataAssetClass = ClassService.GetClass(glossaryMappings.ObjectType),
                        LinkedDatabaseObject = new BaseDatabaseObjectDTOBuilder<BaseObjectDTO>()
                            .BuildLinkedDataAsset(x, ShowSchemaService.GetShowSchema(x.Database.ShowSchema, x.Database.ShowSchemaOverride)),
                        LinkedColumn = null,
                    };
                    // Set after construction because the display name exists only once the linked
                    // object has been built.
                    linkedDTO.DisplayName = linkedDTO.LinkedDatabaseObject.DisplayName;
                    return linkedDTO;
                });
        }
        
        /// <summary>
        /// Same flow as GetLinkedReports, but it matches columns by ElementId instead of ObjectId
        /// and fills LinkedColumn instead of LinkedDatabaseObject.
        /// </summary>
        private async Task<IEnumerable<LinkedDataAssetDTO>> GetLinkedColumns(
            IList<GlossaryMappings> glossaryMappingsQueryable,
            IPermissionsFull globalPermissions,
            CancellationToken ct = default(CancellationToken))
        {
            var objectsQueryable =
                FilterLinkedElementQueryable(glossaryMappingsQueryable, Shared.Enums.SharedObjectTypeEnum.ObjectType.Column);

            var ids = objectsQueryable.Select(x => x.ElementId).ToList();

            if (!ids.Any())
            {
                return [];
            }

            // Passed to the column builder below as the set of joins the projected column carries.
            var join = new[] { ColumnsJoinsEnum.ColumnsJoins.ParentDatabaseObjectWithDatabase };

            var response = await RepositoryContext.Columns
                .Where(x => ids.Contains(x.ColumnId))
                .FilterByDocumentationView(RepositoryContext, currentUserService, globalPermissions)
                .Select(GlossaryEntryProjections.LinkedColumnProjection)
                .ToListAsync(ct);
            
            return response
                .Select(x =>
                {
                    // Safe for the same reason as in the reports path: every ColumnId returned was
                    // taken from these mappings' ElementIds.
                    var glossaryMappings = objectsQueryable.First(y => x.ColumnId == y.ElementId);

                    var linkedDTO = new LinkedDataAssetDTO()
                    {
                        Id = glossaryMappings.MappingId,
                        Comment = GetPlainDescription(glossaryMappings.Description),
                        LinkedDataAssetClass = ClassService.GetClass(glossaryMappings.ElementType),
                        LinkedDatabaseObject = null,
                        LinkedColumn = new ColumnDTOBuilderObsolete().Build(x, null, join, false, false),
                    };
                    // Copied from the built column, so it matches what the column DTO shows.
                    linkedDTO.DisplayName = linkedDTO.LinkedColumn.DisplayName;
                    return linkedDTO;
                });
        }
        
        /// <summary>
        /// Parameters are filtered by documentation view without the global permissions the other
        /// two paths use. The supplied dataSources let the builder resolve each parameter's parent
        /// procedure or report.
        /// </summary>
        private async Task<IEnumerable<LinkedDataAssetDTO>> GetLinkedParameters(
            IList<GlossaryMappings> glossaryMappingsQueryable,
            IList<CommonModels.Models.DataSources.SimpleDataSourceModel> dataSources,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            var objectsQueryable = FilterLinkedElementQueryable(glossaryMappingsQueryable, Shared.Enums.SharedObjectTypeEnum.ObjectType.Parameter);

            var ids = objectsQueryable
                .Select(x => x.ElementId)
                .ToList();

            if (!ids.Any())
            {
                return [];
            }

            // Here the permission filter runs before the ID filter, the reverse of the other two
            // methods; for a SQL WHERE clause the order does not change the rows returned.
            var response = await RepositoryContext.Parameters
                .FilterByDocumentationView(RepositoryContext, currentUserService)
                .Where(x => ids.Contains(x.ParameterId))
                .Select(GlossaryEntryProjections.LinkedParameterProjection)
                .ToListAsync(cancellationToken);

            return response
                .Select(parameter =>
                {
                    // Matches by ElementId; every returned ParameterId is present among these
                    // mappings.
                    var glossaryMappings = objectsQueryable.First(y => parameter.ParameterId == y.ElementId);
                    
                    ParameterDTO parameterDTO = new ParameterDTOBuilder()
                        .SetBaseData(parameter)
                        .SetParentObject(parameter.Procedure, parameter.Report, dataSources)
                        .Build();

                    // DisplayName can be set in the initializer because parameterDTO is fully
                    // built beforehand.
                    return new LinkedDataAssetDTO()
                    {
                        Id = glossaryMappings.MappingId,
                        Comment = GetPlainDescription(glossaryMappings.Description),
                        LinkedDataAssetClass = ClassService.GetClass(glossaryMappings.ElementType),
                        LinkedDatabaseObject = null,
                        LinkedParameter = parameterDTO,
                        DisplayName = parameterDTO.DisplayName,
                    };
                });
        }
        
        /// <summary>
        /// Keeps mappings whose ObjectType is one of the given strings and whose ElementId is null.
        /// Mappings that point at an element, such as a column, are therefore excluded from the
        /// object-level results.
        /// </summary>
        private IEnumerable<GlossaryMappings> FilterLinkedObjectQueryable(
            IList<GlossaryMappings> glossaryMappingsQueryable, IEnumerable<string> types)
        {
            return glossaryMappingsQueryable.Where(x => types.Contains(x.ObjectType) && x.ElementId == null);
        }

        /// <summary>
        /// Matches only on ElementType, compared with the enum's string form; ObjectType is not
        /// checked.
        /// </summary>
        private IEnumerable<GlossaryMappings> FilterLinkedElementQueryable(
            IList<GlossaryMappings> glossaryMappingsQueryable, Shared.Enums.SharedObjectTypeEnum.ObjectType objectType)
        {
            return glossaryMappingsQueryable.Where(x =>
                x.ElementType == Shared.Enums.SharedObjectTypeEnum.TypeToString(objectType));
        }

        /// <summary>
        /// Projects the term to its id, title and plain description inside the query. It yields
        /// null when no term has this id, and Columns and Title are always null.
        /// </summary>
        public Task<ObjectDescriptionsDTO> GetObjectDescriptions(int id, CancellationToken ct = default)
        {
            return glossaryTermsQueryService
                .GetTermById(id)
                .Select(data => new ObjectDescriptionsDTO()
                {
                    Columns = null,
                    Id = data.TermId,
                    Name = data.Title,
                    Description = data.DescriptionPlain,
                    Title = null,
                })
                .FirstOrDefaultAsync(ct);
        }

        /// <summary>
        /// Wraps the stored description in a PlainDescriptionDTO through the custom-fields join of
        /// PlainDescriptionJoinMethod.
        /// </summary>
        private PlainDescriptionDTO GetPlainDescription(string description)
        {
            return new PlainDescriptionJoinMethod().JoinPlainDescription(
                description, 
                BaseObjectJoins.ObjectsJoins.CustomFields);
        }

        /// <summary>
        /// Returns null without loading widget data when the user lacks CommunityView on the term.
        /// Otherwise it returns whatever the widget service gives for the term's object type.
        /// </summary>
        private async Task<RatingDTO?> GetRatingDTO(GlossaryTerms term, CancellationToken ct)
        {
            var hasPermission = await HasPermission(term.TermId,
                Persistence.Common.Enums.RoleActionType.RoleAction.CommunityView);
            if (hasPermission)
            {
                RatingDTO? rating = await widgetDataService.GetForObject(termObjectType, term.TermId, ct);
                return rating;
            }

            return null;
        }

        /// <summary>
        /// Loads relationships in either direction. For example, termIds {5} matches both 5→8 and
        /// 3→5. A null set returns empty without a query, while an empty set still queries and
        /// matches nothing.
        /// </summary>
        private async Task<IEnumerable<GlossaryTermRelationships>> GetRelatedEntries(IEnumerable<int>? termIds,
            System.Linq.Expressions.Expression<Func<GlossaryTermRelationships, GlossaryTermRelationships>> projection,
            CancellationToken ct = default(CancellationToken))
        {
            if (termIds == null)
            {
                return [];
            }

            var queryable = await glossaryTermRelationshipsQueryService.GetBaseTermRelationshipsQuery(
                termRel => termIds.Contains(termRel.SourceTermId) || termIds.Contains(termRel.DestinationTermId), ct);
            
            // The caller's projection is applied in the query, so only the fields it fills are
            // read.
            return await queryable.Select(projection).ToListAsync(ct);
        }

        /// <summary>
        /// Looks up a single glossary without any permission filtering.
        /// </summary>
        private Task<CommonModels.Models.DataSources.SimpleDataSourceModel> GetGlossary(int glossaryId,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            return unitOfWork.GlossariesRepository
                .ProjectToFirstOrDefaultWithoutPermissionsAsync<CommonModels.Models.DataSources.SimpleDataSourceModel>(glossaryId, cancellationToken);
        }
        
        /// <summary>
        /// Lists every glossary, with no permission filtering.
        /// </summary>
        private Task<IEnumerable<CommonModels.Models.DataSources.SimpleDataSourceModel>> GetGlossaries(
            CancellationToken cancellationToken = default(CancellationToken))
        {
            return unitOfWork.GlossariesRepository
                .ProjectToListWithoutPermissionsAsync<CommonModels.Models.DataSources.SimpleDataSourceModel>(
                    cancellationToken);
        }
        
        /// <summary>
        /// Lists all data sources without permission checks; the result is an IList, the shape that
        /// GetLinkedParameters accepts.
        /// </summary>
        private Task<IList<CommonModels.Models.DataSources.SimpleDataSourceModel>> GetDatasources(
            CancellationToken cancellationToken = default(CancellationToken))
        {
            return unitOfWork.DataSourcesRepository
                .ProjectToListWithoutPermissionsAsync<CommonModels.Models.DataSources.SimpleDataSourceModel>(
                    cancellationToken);
        }
    }
}
