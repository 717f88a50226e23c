/*
 * Query row for one entry in a tree, with its database, title, name, object type, icon, position,
 * workflow status and parent.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings
{
    public class EntryTreeQueryModel
    {
        public int Id { get; set; }
        public int? WorkflowStatusId { get; set; }
        public int DatabaseId { get; set; }
        public string Title { get; set; }
        public string ObjectType { get; set; }
        /// <summary>
        /// ParentId is nullable, so an entry can have no parent.
        /// </summary>
        public int? ParentId { get; set; }
        public int OrdinalPosition { get; set; }
        public int? IconId { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// HasEditPermission is nullable, so a row may leave it unset.
        /// </summary>
        public bool? HasEditPermission { get; set; }
    }
}
