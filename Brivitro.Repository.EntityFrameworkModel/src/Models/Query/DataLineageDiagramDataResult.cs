/*
 * Query result row for a lineage diagram: one object with its class, type and direction, an
 * optional process id, name, schema and title, its database with type and class, and flags for
 * schema display and for inflow and outflow processes.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models.Query
{
    public class DataLineageDiagramDataResult
    {
        public int ObjectId { get; set; }
        public string ObjectClass { get; set; }
        public string Type { get; set; }
        public string Direction { get; set; }
        public int? ProcessId { get; set; }
        public string Name { get; set; }
        public string DatabaseTitle { get; set; }
        public int DatabaseId { get; set; }
        public string Source { get; set; }
        public string Schema { get; set; }
        public string Title { get; set; }
        public string ObjectType { get; set; }
        public bool ShowSchema { get; set; }
        /// <summary>
        /// ShowSchemaOverride is nullable beside the plain ShowSchema flag, so a row can carry no
        /// override at all.
        /// </summary>
        public bool? ShowSchemaOverride { get; set; }
        public bool HasInfowProcess { get; set; }
        public bool HasOutflowProcess { get; set; }
        public string DatabaseType { get; set; }
        public string DatabaseClass { get; set; }
    }
}
