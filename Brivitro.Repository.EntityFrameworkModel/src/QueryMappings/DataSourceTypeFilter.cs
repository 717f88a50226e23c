/*
 * Query row giving a count for one data source type, as used by a filter list.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings
{
    public class DataSourceTypeFilter
    {
        public int Count { get; set; }
        public string DataSourceType { get; set; }
    }
}
