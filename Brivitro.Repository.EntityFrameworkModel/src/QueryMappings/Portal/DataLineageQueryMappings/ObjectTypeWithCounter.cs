/*
 * Holds a count for one object type string within one data source id, none of them nullable.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.DataLineageQueryMappings
{
    public class ObjectTypeWithCounter
    {
        public int DataSourceId { get; set; }
        public string ObjectType { get; set; }
        public int Count { get; set; }
    }
}
