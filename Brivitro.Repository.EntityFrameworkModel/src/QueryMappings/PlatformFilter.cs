/*
 * Plain holder of a count for one pair of database type and data source type strings.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings
{
    public class PlatformFilter
    {
        public int Count { get; set; }
        public string DatabaseType { get; set; }
        public string DataSourceType { get; set; }
    }
}
