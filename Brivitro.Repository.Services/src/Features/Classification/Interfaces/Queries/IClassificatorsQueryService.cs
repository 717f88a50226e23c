/*
 * Query-side contract that returns Entity Framework model entities and query result types for
 * classificators. It covers single records by id, custom-field results filtered by pinned field
 * ids, value lists by field name, statistics computed from a given CustomFields entity, and column
 * summaries selected by an expression filter. Every method is asynchronous and takes a
 * cancellation token.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.Models.Query.Classification;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.DTO;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.Classification.Interfaces.Queries
{
    public interface IClassificatorsQueryService
    {
        Task<Classificators> GetClassificatorAsync(
            int id,
            CancellationToken ct);

        /// <summary>
        /// The projection is an expression tree rather than a delegate, so an implementation can
        /// translate the selection into the query instead of running it in memory; the result type
        /// is still Classificators.
        /// </summary>
        Task<Classificators> GetClassificatorAsync(
            int id,
            Expression<Func<Classificators, Classificators>> projection,
            CancellationToken ct);

        Task<FirstClassificatorCustomFieldsResult> GetFirstClassificatorCustomFieldsAsync(
            IEnumerable<int> customFieldPinnedFields,
            CancellationToken ct);

        Task<IEnumerable<Classificators>> GetClassificatorsAsync(
             CancellationToken ct);
        Task<IEnumerable<ClassificatorValue>> GetClassificatorValuesAsync(
             string fieldName, CancellationToken ct);

        Task<IEnumerable<ClassificationDataSourceStats>> 
            GetDataSourceTypeStatisticsAsync(Brivitro.Repository.EntityFrameworkModel.Models.CustomFields classificatorCustomField, CancellationToken ct);

        /// <summary>
        /// Takes the same CustomFields entity as the data source statistics call above.
        /// </summary>
        Task<IEnumerable<ClassificationStats>>
            GetObjectTypeTypeStatisticsAsync(Brivitro.Repository.EntityFrameworkModel.Models.CustomFields classificatorCustomField, CancellationToken ct);

        Task<IEnumerable<ColumnBasicInfoDTO>>
            GetClassifiedColumnsById(
            Expression<Func<Columns, bool>> columnFilter,
            IEnumerable<string> customFieldNames,
            CancellationToken ct);

        Task<ClassificatorCustomFieldsResult> 
            GetClassificatorCustomFieldsAsync(
            IEnumerable<int> customFieldPinnedFields,
            CancellationToken ct);
    }
}
