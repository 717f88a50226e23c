/*
 * Returns classified data rows for one classifier, either the rows linked to a given field or the
 * rows whose field values equal a given string, with a matching count method for each. Each public
 * method follows the same path. It loads the classifier, loads the custom field definitions for
 * the classifier's fields, and builds one predicate per definition. It then joins the predicates
 * with WhereOr over a raw SQL query read from an embedded script. Finally it lets Sieve filter,
 * sort and page the result. The count methods build the same predicates but switch Sieve's sorting
 * and paging off, so they return the total across all pages.
 */
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Extensions;
using Brivitro.Persistence.Features.CustomFields.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Brivitro.Repository.Services.Features.Classification.DTO;
using Brivitro.Repository.Services.Features.Classification.Extensions;
using Brivitro.Repository.Services.Features.Classification.Interfaces;
using Brivitro.Repository.Services.Features.CustomFields.Extensions;
using Brivitro.Repository.Services.Interfaces;
using Brivitro.Shared.Tools;
using Microsoft.EntityFrameworkCore;
using Sieve.Models;
using Sieve.Services;
using System.Linq.Expressions;
using System.Reflection;

namespace Brivitro.Repository.Services.SqlServer.Features.Classification.Services
{
    public partial class DataClassificationService : IDataClassificationService
    {
        private readonly Repository.EntityFrameworkModel.Context.RepositoryDbContext _repositoryDbContext;
        private readonly ISieveProcessor sieveProcessor;
        private readonly IGlobalSQLParametersProvider globalSQLParametersProvider;
        /// <summary>
        /// Resource name of the script embedded in this assembly. It is read again on every query.
        /// </summary>
        private const string GET_CLASSIFIED_DATA_SCRIPT_NAME = "Resources.GetClassifiedData.sql";
        private readonly ClassificatorService classificatorService;

        public DataClassificationService(EntityFrameworkModel.Context.RepositoryDbContext repositoryDbContext, ISieveProcessor sieveProcessor, IGlobalSQLParametersProvider globalSQLParametersProvider)
        {
            this._repositoryDbContext = repositoryDbContext;
            this.sieveProcessor = sieveProcessor;
            this.globalSQLParametersProvider = globalSQLParametersProvider;
            // This service shares the same DbContext, so classifier lookups and data queries run
            // on one context.
            classificatorService = new(repositoryDbContext);
        }

        public async Task<CollectionDTO<ClassifiedDataDTO>> GetClassifiedDataByField(int classificatorId, int fieldId, SieveModel sieveModel,
            CancellationToken cancellationToken = default)
        {
            var classificator = await classificatorService.GetClassificator(classificatorId, cancellationToken);

            var definitions = await GetDefinitions(classificator, cancellationToken);
            // The wrapper lambda is invoked at once with each definition, so every predicate
            // captures its own definition together with fieldId. A row matches when one of its
            // category links pairs that definition's id as category with fieldId as field.
            var definitionExpressions = definitions.Select(cf => new Func<EntityFrameworkModel.Models.CustomFields, Expression<Func<ClassifiedData, bool>>>
            (cf => classifiedData => classifiedData.CustomFieldCategories.Any(x => x.CustomFieldCategoryId == cf.CustomFieldId && x.CustomFieldId == fieldId))(cf))
                .ToArray();
            var baseSource = await GetClassificationBaseSource(definitionExpressions, cancellationToken);

            // Rows are mapped using the loaded definitions. By-field results carry an empty
            // definition list, unlike the by-value results.
            return new CollectionDTO<ClassifiedDataDTO>((await sieveProcessor.Apply(sieveModel, baseSource, applyPagination: true).ToListAsync(cancellationToken))
                .SelectDTO(definitions), []);
        }

        public async Task<int> GetClassifiedDataByFieldCount(int classificatorId, int fieldId, SieveModel sieveModel,
            CancellationToken cancellationToken = default)
        {
            var classificator = await classificatorService.GetClassificator(classificatorId, cancellationToken);

            var definitions = await GetDefinitions(classificator, cancellationToken);
            // The same predicate as in GetClassifiedDataByField, so the count agrees with the
            // listed rows.
            var definitionExpressions = definitions.Select(cf => new Func<EntityFrameworkModel.Models.CustomFields, Expression<Func<ClassifiedData, bool>>>
            (cf => classifiedData => classifiedData.CustomFieldCategories.Any(x => x.CustomFieldCategoryId == cf.CustomFieldId && x.CustomFieldId == fieldId))(cf))
                .ToArray();
            var baseSource = await GetClassificationBaseSource(definitionExpressions, cancellationToken);

            // Sorting is skipped because order cannot change a count, and paging is skipped so the
            // total covers every page.
            return await sieveProcessor.Apply(sieveModel, baseSource, applySorting: false, applyPagination: false).CountAsync(cancellationToken);
        }

        public async Task<CollectionDTO<ClassifiedDataDTO>> GetClassifiedDataByValue(int classificatorId, string value, SieveModel sieveModel,
            CancellationToken cancellationToken = default)
        {
            var classificator = await classificatorService.GetClassificator(classificatorId, cancellationToken);

            var definitions = await GetDefinitions(classificator, cancellationToken);

            var filteredDefinitions = definitions.ToList();
            var definitionsDTO = GetDefinitionsDTO(filteredDefinitions);
            // A row matches a definition when it belongs to that definition's category and also
            // holds a value for that same field equal to value. Example: with definitions 5 and
            // 12, a row in category 12 whose field 12 equals value matches.
            var expressions = filteredDefinitions.Select(cf => (Expression<Func<ClassifiedData, bool>>)
            (classifiedData => classifiedData.CustomFieldCategories.Any(x => x.CustomFieldCategoryId == cf.CustomFieldId) &&
                classifiedData.CustomFields.Any(x => x.CustomFieldId == cf.CustomFieldId && x.FieldValue == value))).ToArray();
            var baseSource = await GetClassificationBaseSource(expressions, cancellationToken);

            // The field-value ordering is added only when the caller gave no sorts. Pages then
            // come ordered by classifier field values, then by table, name and database title.
            if (string.IsNullOrEmpty(sieveModel.Sorts))
            {
                baseSource = ApplyGroupingByFields(baseSource, classificator, filteredDefinitions).ThenBy(classifiedData => classifiedData.TableName).
                    ThenBy(classifiedData => classifiedData.Name).ThenBy(classifiedData => classifiedData.DatabaseTitle);
            }

            // Unlike GetClassifiedDataByField, this result also returns the definitions as DTOs,
            // so the caller can label the value columns.
            return new CollectionDTO<ClassifiedDataDTO>((await sieveProcessor.Apply(sieveModel, baseSource, applyPagination: true).ToListAsync(cancellationToken))
                .SelectDTO(filteredDefinitions), definitionsDTO);
        }

        public async Task<int> GetClassifiedDataByValueCount(int classificatorId, string value, SieveModel sieveModel,
            CancellationToken cancellationToken = default)
        {
            var classificator = await classificatorService.GetClassificator(classificatorId, cancellationToken);

            var definitions = await GetDefinitions(classificator, cancellationToken);

            var expressions = definitions.Select(cf => (Expression<Func<ClassifiedData, bool>>)
                    (classifiedData => classifiedData.CustomFieldCategories.Any(x => x.CustomFieldCategoryId == cf.CustomFieldId) &&
                    classifiedData.CustomFields.Any(x => x.CustomFieldId == cf.CustomFieldId && x.FieldValue == value))).ToArray();
            var baseSource = await GetClassificationBaseSource(expressions, cancellationToken);

            return await sieveProcessor.Apply(sieveModel, baseSource, applySorting: false, applyPagination: false).CountAsync(cancellationToken);
        }

        private async Task<IQueryable<ClassifiedData>> GetClassificationBaseSource(Expression<Func<ClassifiedData, bool>>[]? filterExpressions,
            CancellationToken cancellationToken = default)
        {
            // The SQL text comes from the embedded resource named by
            // GET_CLASSIFIED_DATA_SCRIPT_NAME in the executing assembly.
            var query = SQLFileReader.GetSqlFileContent(Assembly.GetExecutingAssembly(), GET_CLASSIFIED_DATA_SCRIPT_NAME);

            // The script runs with the parameters from the global provider, so the script's
            // placeholders must match the parameters that provider returns. Later Where and
            // OrderBy calls compose on top of this raw query.
            IQueryable<ClassifiedData> baseSource = _repositoryDbContext.ClassifiedData.FromSqlRaw(query,
                await globalSQLParametersProvider.GetQueryParametersAsync(cancellationToken));

            // A null array skips filtering. Every caller in this class passes a non-null array,
            // which is empty when the classifier has no matching definitions.
            if (filterExpressions != null)
            {
                baseSource = baseSource.WhereOr(filterExpressions);
            }

            return baseSource;
        }

        private async Task<List<EntityFrameworkModel.Models.CustomFields>> GetDefinitions(ClassificatorDTO classificator, CancellationToken cancellationToken = default)
        {
            // Field ids are nullable, and a null id matches no CustomFieldId. The definitions come
            // back in database order, not in the classifier's field order.
            var classificatorFields = classificator.Fields.Select(f => f.Id).ToArray();
            return await _repositoryDbContext.CustomFields.Where(cf => classificatorFields.Contains(cf.CustomFieldId)).ToListAsync(cancellationToken);
        }

        // Orders the rows by their values in the classifier's fields, in the classifier's field order.
        private static IOrderedQueryable<ClassifiedData> ApplyGroupingByFields(IQueryable<ClassifiedData> source, ClassificatorDTO classificator,
            IEnumerable<EntityFrameworkModel.Models.CustomFields> definitions)
        {
            IOrderedQueryable<ClassifiedData> ordered = null;
            var definitionIds = definitions.Select(d => d.CustomFieldId).ToHashSet();
            // The loop walks the classifier's own field order, not the definitions' order, and
            // skips null ids and fields with no loaded definition. Example: fields 5, 9, null and
            // 12 with definitions 5 and 12 give OrderBy on field 5, then ThenBy on field 12.
            foreach (int fieldId in classificator.Fields.Where(f => f.Id.HasValue && definitionIds.Contains(f.Id.Value)).Select(f => f.Id.Value))
            {
                // The key is the row's first value for this field, or null when the row has none.
                // Each iteration's foreach variable is captured separately, so every key uses its
                // own field id.
                Expression<Func<ClassifiedData, string>> key = classifiedData =>
                    classifiedData.CustomFields.Where(x => x.CustomFieldId == fieldId).Select(x => x.FieldValue).FirstOrDefault();
                ordered = ordered == null ? source.OrderBy(key) : ordered.ThenBy(key);
            }
            // When no field qualifies, a constant ordering keeps the return type ordered, so the
            // caller's ThenBy chain still works.
            return ordered ?? source.OrderBy(classifiedData => 0);
        }

        private static IEnumerable<CustomFieldDefinitionDTO> GetDefinitionsDTO(IEnumerable<EntityFrameworkModel.Models.CustomFields> filteredDefinitions)
        {
            // Maps the definitions to DTOs, which are returned with the by-value results.
            return filteredDefinitions.SelectDTO();
        }
    }
}
