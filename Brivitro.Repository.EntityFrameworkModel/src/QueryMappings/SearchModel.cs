/*
 * Flat holder of one search hit: the object's type, ids, names, schema, path, status and
 * description, its database's id, type, name and class, and its parent's naming fields.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings
{
    public class SearchModel
    {
        public string ObjectType { get; set; }
        /// <summary>
        /// DatabaseId, ParentId, IconId and WorkflowStatusId are nullable; Id is the only id that
        /// always holds a value.
        /// </summary>
        public int? DatabaseId { get; set; }
        public string DatabaseType { get; set; }
        public string Subtype { get; set; }
        public string DatabaseName { get; set; }
        public string DatabaseClass { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }
        public bool ShowSchema { get; set; }
        /// <summary>
        /// Only ShowSchemaOverride can be left null; ShowSchema beside it always holds true or
        /// false.
        /// </summary>
        public bool? ShowSchemaOverride { get; set; }
        public int? ParentId { get; set; }
        public string ParentType { get; set; }
        public string Group { get; set; }
        public string SubtypeName { get; set; }
        public string Schema { get; set; }
        public string Title { get; set; }
        public string Path { get; set; }
        public string Source { get; set; }
        public string Status { get; set; }
        public string Description { get; set; }
        public int? IconId { get; set; }
        public string ParentSchema { get; set; }
        public string ParentName { get; set; }
        public string ParentTitle { get; set; }
        public string ParentSource { get; set; }
        public string ParentStatus { get; set; }
        public int? WorkflowStatusId { get; set; }
    }
}
