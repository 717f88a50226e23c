/*
 * Applies caller-supplied filters to a query. The dictionary keys are converted from the caller's
 * enum to QueryFilters and paired with their values by position. Each filter that the filter
 * manager supports for the model type is then applied in turn, with the custom fields and the
 * schema flag passed through. A null dictionary returns the query unchanged.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Filters;
using static Brivitro.Repository.Services.Filters.QueryFiltersEnum;
using Brivitro.Repository.Services.Tools;
using System.Collections.Generic;
using System.Linq;
using System;

namespace Brivitro.Repository.Services.SqlServer.Extensions
{
    public static class QueryFiltersExtension
    {
        public static IQueryable<TModel> QueryFilters<TModel, TEnum>(this IQueryable<TModel> source, 
			IDictionary<TEnum, string> filters = null, IEnumerable<CustomFields> customFields = null,
			bool contextShowSchema = false)
              where TModel : class
              where TEnum : struct, Enum 
		{
			if (filters == null)
				return source;

			var manager = FiltersFactory.Get();
			var filtersList = new Dictionary<QueryFilters, string>();
			var filtersArray = filters.Keys.ToArray();
			var queryFilters = EnumTools.Convert<TEnum, QueryFilters>(filtersArray);
			// Pairing by index relies on Convert returning one value per key, in the same order as
			// filtersArray. If two keys converted to the same QueryFilters value, Add would throw.
			for(int i = 0; i < queryFilters.Length; i++)
			{
				var value = filters[filtersArray[i]];
				filtersList.Add(queryFilters[i], value);
			}

			foreach (var filter in filtersList)
            {
                if (manager.Has<TModel>(filter.Key))
                    source = manager.Invoke(ref source, filter.Key, filter.Value, customFields, contextShowSchema);
            }

            return source;
        }
    }
}
