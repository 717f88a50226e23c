/*
 * Counts table relationships that pass both a caller-supplied expression and the Sieve filters, on
 * top of the permission-filtered base query from the query provider. Only Sieve filtering is
 * applied, with no sorting or paging, so the count covers every matching row the user may view.
 */
using Brivitro.Persistence.Sieve;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Microsoft.EntityFrameworkCore;
using Sieve.Models;
using Sieve.Services;
using System.Linq.Expressions;

namespace Brivitro.Persistence.Features.DataSetRelationships;

internal class DataSetRelationshipsRepository : IDataSetRelationshipsRepository
{
    private readonly IDataSetRelationshipsQueryProvider dataSetRelationshipsQueryProvider;
    private readonly ISieveProcessor sieveProcessor;

    public DataSetRelationshipsRepository(IDataSetRelationshipsQueryProvider dataSetRelationshipsQueryProvider, ISieveProcessor sieveProcessor)
    {
        this.dataSetRelationshipsQueryProvider = dataSetRelationshipsQueryProvider;
        this.sieveProcessor = sieveProcessor;
    }

    public async Task<int> GetRelationshipCountByIdAsync(Expression<Func<TablesRelations, bool>> filter, SieveModel sieveModel,
        CancellationToken cancellationToken = default)
    {
        var baseQuery = await dataSetRelationshipsQueryProvider.GetBaseQueryAsync(filter, cancellationToken);
        // ApplyFiltering is used instead of Apply, so a page size or page number in the model
        // cannot shrink the count.
        var query = sieveProcessor.ApplyFiltering(sieveModel, baseQuery);

        return await query.CountAsync(cancellationToken);
    }
}
