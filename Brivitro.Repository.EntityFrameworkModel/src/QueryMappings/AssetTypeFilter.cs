/*
 * Query row giving a count of assets for one group, as used by a filter list.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings
{
    public class AssetTypeFilter
    {
        public int Count { get; set; }
        public string Group { get; set; }
    }
}
