/*
 * Query row giving a count for one host, as used by a filter list.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings
{
    public class HostFilter
    {
        public string Host { get; set; }
        public int Count { get; set; }
    }
}
