/*
 * One lineage edge as a flat row: a processor, given by ProcessorId and ProcessorType, carries
 * data from an inflow object to an outflow object. Each side repeats the same set of object,
 * column and database details under an Inflow or Outflow prefix, and Status belongs to the row as
 * a whole.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings
{
    public class ColumnDataLineageResult
    {
        public string InflowObjectType { get; set; }
        public string OutflowObjectType { get; set; }
        public int InflowObjectId { get; set; }
        public int OutflowObjectId { get; set; }
        /// <summary>
        /// Nullable, unlike the object and database ids, so a side may name an object without a
        /// column.
        /// </summary>
        public int? InflowColumnId { get; set; }
        public int? OutflowColumnId { get; set; }
        public int OutflowDatabaseId { get; set; }
        public int InflowDatabaseId { get; set; }
        public int ProcessorId { get; set; }
        public string ProcessorType { get; set; }
        public string InflowColumnType { get; set; }
        public string OutflowColumnType { get; set; }
        public string InflowColumnTitle { get; set; }
        public string InflowObjectSubtype { get; set; }
        public string InflowObjectName { get; set; }
        public string InflowObjectSchema { get; set; }
        public bool InflowObjectShowSchema { get; set; }
        /// <summary>
        /// Kept apart from InflowObjectShowSchema, and null here is distinct from false. The
        /// outflow side has the same pair.
        /// </summary>
        public bool? InflowObjectShowSchemaOverride { get; set; }
        public string OutflowColumnTitle { get; set; }
        public string OutflowObjectSubtype { get; set; }
        public string OutflowObjectName { get; set; }
        public string OutflowObjectSchema { get; set; }
        public bool OutflowObjectShowSchema { get; set; }
        public bool? OutflowObjectShowSchemaOverride { get; set; }
        public string InflowDatabaseTitle { get; set; }
        public string InflowDatabaseType { get; set; }
        public string OutflowDatabaseTitle { get; set; }
        public string OutflowDatabaseType { get; set; }
        public string InflowColumnName { get; set; }
        public string OutflowColumnName { get; set; }
        public string Status { get; set; }
    }
}
