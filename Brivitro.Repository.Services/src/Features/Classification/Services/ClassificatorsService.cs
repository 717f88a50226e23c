/*
 * Reads classificators and their custom fields through a query service, turns the results into
 * DTOs with a values mapper, and forwards description updates to a command service. A
 * classificator points to up to five custom fields through nullable id columns. GetCustomFieldsIds
 * collapses these into a list, and every read path stops early when that list is empty.
 * Single-classificator reads resolve the ids to a type field and a classification field, then
 * fetch values or statistics by field. Table and report reads loop over all classificators and
 * keep those that classify a matching column.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Brivitro.Repository.Services.Features.Classification.DTO;
using Brivitro.Repository.Services.Features.Classification.DTO.Statistics;
using Brivitro.Repository.Services.Features.Classification.Extensions;
using Brivitro.Repository.Services.Features.Classification.Interfaces;
using Brivitro.Repository.Services.Features.Classification.Interfaces.Queries;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.DTO;
using Brivitro.Persistence.Common.Models;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Models.Query.Classification;

namespace Brivitro.Repository.Services.Features.Classification.Services
{
	public class ClassificatorsService : IClassificatorsService
	{
		private readonly IClassificatorsQueryService classificatorsQueryService;
		private readonly IClassificatorsCommandService commandsService;
		/// <summary>
		/// Converts raw values and statistics from the query service into the DTOs returned to
		/// callers.
		/// </summary>
		private readonly ClassificatorValuesMapper mapper;

		public ClassificatorsService(IClassificatorsQueryService classificatorsQueryService, IClassificatorsCommandService classificatorsCommandsService, ClassificatorValuesMapper mapper)
		{
			this.classificatorsQueryService = classificatorsQueryService;
			this.commandsService = classificatorsCommandsService;
            this.mapper = mapper;
		}
        /// <summary>
        /// Loads only id and title through the title projection, and returns null when no
        /// classificator has this id.
        /// </summary>
        public async Task<string> GetClassificatorTitle(int id, CancellationToken ct)
            => (await classificatorsQueryService.GetClassificatorAsync(id, ClassificatorsServiceQueryProjections.GetClassificatorTitleProjection, ct))?
                .Title;

        /// <summary>
        /// Returns null when the classificator is missing or has no custom field ids. Otherwise
        /// both value lists are fetched by field name and mapped.
        /// </summary>
        public async Task<PolicyDTO> GetClassificator(int id, CancellationToken ct)
        {
            var data = await classificatorsQueryService.GetClassificatorAsync(id, ClassificatorsServiceQueryProjections.GetClassificatorProjection, ct);

            // The projection must select the five custom field ids, or this list is always empty
            // and the method returns null.
            var ids= GetCustomFieldsIds(data);
            if (!ids.Any())
            {
                return null;
            }

            var classificatorCustomFields = await classificatorsQueryService.GetFirstClassificatorCustomFieldsAsync(ids, ct);

            // Either field may be absent, in which case a null field name is passed on to the
            // query.
            var typeValues = await classificatorsQueryService.GetClassificatorValuesAsync(classificatorCustomFields.TypeCustomField?.FieldName, ct);
            var classificationValues = await classificatorsQueryService.GetClassificatorValuesAsync(classificatorCustomFields.ClassificationCustomField?.FieldName, ct);

            return new PolicyDTO
            {
                Title = data.Title,
                Description = data.Description,
                TypeValues = mapper.GetClassificatorValues(typeValues),
                ClassificationValues = mapper.GetClassificatorValues(classificationValues)
            };
        }

        /// <summary>
        /// Resolves ids like GetClassificator but yields an empty sequence instead of null when
        /// none exist, then maps the classification field's statistics per data source type.
        /// </summary>
        public async Task<IEnumerable<ClassificationDataSourceTypeStatisticDTO>> GetDataSourcesStatistic(int id, CancellationToken ct)
        {
            var classificatorCustomFields = await GetClassificatorCustomFields(id, ct);
            if ( classificatorCustomFields == null)
            {
                return Enumerable.Empty<ClassificationDataSourceTypeStatisticDTO>();
            }

            var customFields = await classificatorsQueryService.GetFirstClassificatorCustomFieldsAsync(classificatorCustomFields, ct);

            var statistics = await classificatorsQueryService.GetDataSourceTypeStatisticsAsync(customFields?.ClassificationCustomField, ct);
            return mapper.GetDataSourceTypeValuesStatistics(statistics);
        }

        /// <summary>
        /// Works like GetDataSourcesStatistic, but groups the classification field's statistics by
        /// object type instead.
        /// </summary>
        public async Task<IEnumerable<ClassificationObjectTypeStatisticDTO>> GetObjectTypesStatistic(int id, CancellationToken ct)
        {
            var classificatorCustomFields = await GetClassificatorCustomFields(id, ct);
            if (classificatorCustomFields == null)
            {
                return Enumerable.Empty<ClassificationObjectTypeStatisticDTO>();
            }

            var customFields = await classificatorsQueryService.GetFirstClassificatorCustomFieldsAsync(classificatorCustomFields, ct);
            
            var statistics = await classificatorsQueryService.GetObjectTypeTypeStatisticsAsync(customFields?.ClassificationCustomField, ct);
            return mapper.GetObjectTypesTypeValuesStatistics(statistics);
        }

        public async Task PutDescription(int id, string description)
        {
            await commandsService.PutDescription(id, description);
        }
        /// <summary>
        /// The report and table lookups share GetClassificatorsById and differ only in the column
        /// predicate.
        /// </summary>
        public async Task<CollectionDTO<ClassificationTableStats>> GetClassificatorsByReportId(int reportId, CancellationToken ct)
        {
            return await GetClassificatorsById(column => column.ReportId == reportId, ct);
        }
        public async Task<CollectionDTO<ClassificationTableStats>> GetClassificatorsByTableId(int tableId, CancellationToken ct)
        {
            return await GetClassificatorsById(column => column.TableId == tableId, ct);
        }
        /// <summary>
        /// Awaits its queries one classificator at a time, so cost grows with the number of
        /// classificators. Classificators with no ids, or with no matching classified column, are
        /// left out.
        /// </summary>
        private async Task<CollectionDTO<ClassificationTableStats>> GetClassificatorsById(Expression<Func<Columns, bool>> columnFilter, CancellationToken ct)
        {
            var list = new List<ClassificationTableStats>();
            var classificators = await classificatorsQueryService.GetClassificatorsAsync(ct);
            foreach (var classificator in classificators)
            {
                IEnumerable<int> ids = GetCustomFieldsIds(classificator);
                if (!ids.Any())
                {
                    continue;
                }
                // Unlike GetFirstClassificatorCustomFieldsAsync, this returns two collections, and
                // both contribute field names.
                var (typeCustomField, classificationCustomField) = await classificatorsQueryService.GetClassificatorCustomFieldsAsync(ids, ct);

                // Distinct drops a field name that appears in both collections, so it is queried
                // only once.
                var customFieldNames = typeCustomField.Concat(classificationCustomField)
                                .Select(cf => cf.FieldName)
                                .Distinct();
                // The predicate stays an Expression so the query service can apply it inside the
                // database query.
                var classifiedColumns = await classificatorsQueryService.GetClassifiedColumnsById(columnFilter, customFieldNames, ct);
                if (classifiedColumns.Any()) 
                {
                    var classificationStatsForTable = new ClassificationTableStats(classificator.ClassificatorId,
                        classificator.Title,
                        classificator.DisplayName,
                        classifiedColumns);
                    list.Add(classificationStatsForTable);
                }
            }

            return new CollectionDTO<ClassificationTableStats>(list.AsEnumerable());
        }

        /// <summary>
        /// For ids (3, null, 7, null, null) this yields [3, 7]; a null classificator yields an
        /// empty sequence.
        /// </summary>
        private static IEnumerable<int> GetCustomFieldsIds(Classificators data)
        {
            return data != null
                ? new[] { data.CustomField1Id, data.CustomField2Id, data.CustomField3Id, data.CustomField4Id, data.CustomField5Id }
                    .Where(id => id.HasValue)
                    .Select(id => id.Value)
                : Enumerable.Empty<int>();
        }

        /// <summary>
        /// Uses the overload without a projection and turns an empty id list into null, which both
        /// statistics methods test for.
        /// </summary>
        private async Task<IEnumerable<int>> GetClassificatorCustomFields(int classificationId, CancellationToken ct)
        {
            var classificator = await classificatorsQueryService.GetClassificatorAsync(classificationId, ct);

            var ids = GetCustomFieldsIds(classificator);
            return ids.Any() ? ids : null;
        }
    }
}
