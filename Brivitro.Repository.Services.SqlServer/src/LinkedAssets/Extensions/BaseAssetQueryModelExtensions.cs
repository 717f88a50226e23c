/*
 * Gives the default display order for linked-asset query models, either alone or paired with a
 * flag.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.LinkedAssetsQueryMappings;

namespace Brivitro.Repository.Services.SqlServer.Features.LinkedAssets.Extensions
{
    public static class BaseAssetQueryModelExtensions
    {
        public static IEnumerable<BaseAssetQueryModel> DefaultSort(this IEnumerable<BaseAssetQueryModel> source)
        {
            // Rows are ordered by Sort, then by position, then by Name and Title. A missing
            // OrdinalPosition counts as 99999, so positions 3, null and 1 come out as 1, 3, null.
            return source.OrderBy(x => x.Sort).ThenBy(x => x.OrdinalPosition ?? 99999).ThenBy(x => x.Name).ThenBy(x => x.Title);
        }

        /// <summary>
        /// The ordering uses only the Key. The bool value is carried along and has no effect on
        /// order.
        /// </summary>
        public static IEnumerable<KeyValuePair<BaseAssetQueryModel, bool>> DefaultSort(this IEnumerable<KeyValuePair<BaseAssetQueryModel, bool>> source)
        {
            return source.OrderBy(x => x.Key.Sort).ThenBy(x => x.Key.OrdinalPosition ?? 99999).ThenBy(x => x.Key.Name).ThenBy(x => x.Key.Title);
        }
    }
}
