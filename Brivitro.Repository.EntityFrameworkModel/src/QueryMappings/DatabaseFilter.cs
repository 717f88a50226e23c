/*
 * Query row naming a database by id, name, type and subtype, with a count for a filter list.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings
{
    public class DatabaseFilter
    {
        public int Id { get; set; }
        public int Count { get; set; }
        public string Name { get; set; }
        public string Subtype { get; set; }
        public string Type { get; set; }
    }
}
