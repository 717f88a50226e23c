using Brivitro.Public.Models.Public.v1.Common.Sieve;
using Sieve.Models;
using Sieve.Services;

namespace Brivitro.Persistence.Sieve
{
    public static class SieveProcessorExtensions
    {
        /// <summary>
        /// Copies the custom model into Sieve's own model so filtering, sorting and paging run in
        /// one pass.
        /// </summary>
        public static IQueryable<T> Apply<T>(
            this ISieveProcessor sieveProcessor, ICustomSieveModel sieveModel, IQueryable<T> source)
        {
            var coreSieveModel = new SieveModel
            {
                Filters = sieveModel.Filters,
                Sorts = sieveModel.Sorts,
                Page = sieveModel.Page,
                PageSize = sieveModel.PageSize
            };
            return sieveProcessor.Apply(coreSieveModel, source);
        }

        /// <summary>
        /// Sorts and paging are copied but ignored here; only filtering is applied, which suits
        /// counting totals before paging.
        /// </summary>
        public static IQueryable<T> ApplyFiltering<T>(
            this ISieveProcessor sieveProcessor, ICustomSieveModel sieveModel, IQueryable<T> source)
        {
            var coreSieveModel = new SieveModel
            {
                Filters = sieveModel.Filters,
                Sorts = sieveModel.Sorts,
                Page = sieveModel.Page,
                PageSize = sieveModel.PageSize
            };
            return sieveProcessor.Apply(coreSieveModel, source, applyPagination: false, applySorting: false);
        }
        
        public static IQueryable<T> ApplyFiltering<T>(
            this ISieveProcessor sieveProcessor, SieveModel sieveModel, IQueryable<T> source)
        {
            return sieveProcessor.Apply(sieveModel, source, applyPagination: false, applySorting: false);
        }

        /// <summary>
        /// The same filtering, called on the query: query.ApplyFiltering(sieveProcessor, sieveModel).
        /// </summary>
        public static IQueryable<T> ApplyFiltering<T>(
            this IQueryable<T> source, ISieveProcessor sieveProcessor, SieveModel sieveModel)
            => sieveProcessor.ApplyFiltering(sieveModel, source);

        /// <summary>
        /// Sorting still applies, only paging is skipped, so callers get the full ordered set.
        /// </summary>
        public static IQueryable<T> ApplyWithoutPagination<T>(
            this ISieveProcessor sieveProcessor, SieveModel sieveModel, IQueryable<T> source)
        {
            return sieveProcessor.Apply(sieveModel, source, applyPagination: false);
        }

        /// <summary>
        /// Applies only the filtering and counts the filtered rows, so the count is the total of the
        /// matches before sorting and paging; the filtered query is handed back for the page.
        /// </summary>
        public static (IQueryable<T> Query, int Count) ApplyCount<T>(
            this ISieveProcessor sieveProcessor, SieveModel sieveModel, IQueryable<T> source)
        {
            var query = sieveProcessor.ApplyFiltering(sieveModel, source);
            return (query, query.Count());
        }

        /// <summary>
        /// A copy of the model without its filters: sorting and paging stay.
        /// </summary>
        public static SieveModel RemoveFiltering(SieveModel sieveModel)
        {
            return new SieveModel
            {
                Sorts = sieveModel.Sorts,
                Page = sieveModel.Page,
                PageSize = sieveModel.PageSize
            };
        }
    }
}
