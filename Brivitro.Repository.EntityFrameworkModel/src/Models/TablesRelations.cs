/*
 * Entity for a relation between two tables. FkTable is the referencing side and PkTable the
 * referenced side, and each is also held as an id. The column pairs it joins are
 * TablesRelationsColumns rows. It also carries a name, title, description, delete and update
 * rules, a nullable disabled flag, and creation and modification fields.
 */
using System;
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class TablesRelations : CustomFieldsData, IBaseDescription, IMetadata, ISourceName, ITitle
    {
        public Tables FkTable { get; set; }
        public Tables PkTable { get; set; }
        /// <summary>
        /// The collection starts as an empty list, so columns can be added to a new relation
        /// without a null check.
        /// </summary>
        public virtual ICollection<TablesRelationsColumns> TablesRelationsColumns { get; set; } = new List<TablesRelationsColumns>();
        public int TableRelationId { get; set; }
        public int PkTableId { get; set; }
        public int FkTableId { get; set; }
        public string FkType { get; set; }
        public string PkType { get; set; }
        public string Status { get; set; }
        public string Name { get; set; }
        public string Source { get; set; }
        public string Description { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// Disabled is nullable, so null is a third value beside true and false.
        /// </summary>
        public bool? Disabled { get; set; }
        public string DeleteRule { get; set; }
        public string UpdateRule { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string CreatedBy { get; set; }
        public string ModifiedBy { get; set; }
    }
}
