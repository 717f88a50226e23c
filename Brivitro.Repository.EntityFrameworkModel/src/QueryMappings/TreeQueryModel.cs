/*
 * Holds one tree node: the object's ids, names, type, schema and status, its database's id, title
 * and type, and a parent id.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings
{
    public class TreeQueryModel
    {
        public string ObjectType { get; set; }
        public int DatabaseId { get; set; }
        public string Title { get; set; }
        public string Subtype { get; set; }
        public int Id { get; set; }
        /// <summary>
        /// HasEditPermission, ShowSchemaOverride and HasChildren are nullable bools, so each can be
        /// true, false or null; ShowSchema and DatabaseId cannot be null.
        /// </summary>
        public bool? HasEditPermission { get; set; }
        public int? ParentId { get; set; }
        public bool ShowSchema { get; set; }
        public bool? ShowSchemaOverride { get; set; }
        public string Schema { get; set; }
        public string Name { get; set; }
        public string Source { get; set; }
        public string Status { get; set; }
        public int? WorkflowStatusId { get; set; }
        public bool? HasChildren { get; set; }
        public string DatabaseTitle { get; set; }
        public string DatabaseType { get; set; }
    }
}
