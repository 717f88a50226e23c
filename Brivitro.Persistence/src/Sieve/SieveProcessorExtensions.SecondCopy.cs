using System.Linq;
using Sieve.Models;
using Sieve.Services;

namespace Brivitro.Persistence.Sieve;

/// <summary>
/// Class containing the extension methods for the <see cref="ISieveProcessor"/>.
/// </summary>
public static class SieveProcessorExtensions
{
    /// <summary>
    /// Applies only the filtering of an entity, without sorting and paging.
    /// </summary>
    /// <returns>Any type that inherits from <see cref="IQueryable"/></returns>
    public static IQueryable<TEntity> ApplyFiltering<TEntity>(
        this ISieveProcessor sieveProcessor,
        SieveModel model,
        IQueryable<TEntity> query)
        => sieveProcessor.Apply(model, query, applyPagination: false, applySorting: false);
}
