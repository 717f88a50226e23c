/*
 * Entity for one column pair in a table relation. ColumnFk on the referencing side is matched with
 * ColumnPk on the referenced side, and TableRelation links back to the owning relation.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class TablesRelationsColumns : Customization.Interfaces.IMetadata
    {
        public TablesRelations TableRelation { get; set; }
        public Columns ColumnPk { get; set; }
        public Columns ColumnFk { get; set; }
        public int TableRelationId { get; set; }
        public int ColumnFkId { get; set; }
        public int ColumnPkId { get; set; }
        public int TableRelationColumnId { get; set; }
        /// <summary>
        /// OrdinalPosition orders the pairs, so a relation over a two-column key lists its two
        /// pairs by position.
        /// </summary>
        public int OrdinalPosition { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreationDate { get; set; }
        public string Status { get; set; }
    }
}
