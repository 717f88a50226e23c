/*
 * Holds a count for one type and subtype pair, with the subtype's display name and an optional
 * icon id.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings
{
    public class SubtypeFilter
    {
        public string Type { get; set; }
        public int Count { get; set; }
        public string Subtype { get; set; }
        public string SubtypeName { get; set; }
        public int? IconId { get; set; }
    }
}
