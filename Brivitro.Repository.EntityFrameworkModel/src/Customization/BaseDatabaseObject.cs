/*
 * Abstract base for a database object row. It holds naming (schema, name, title), several forms of
 * description text, DBMS and repository timestamps, synchronization details, a parent link and
 * custom field values, and ties the row to its database through Database and DatabaseId. Each
 * subclass supplies Id from its own properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.EntityFrameworkModel.Customization
{
    public abstract class BaseDatabaseObject : CustomFieldsData
    {
        /// <summary>
        /// NotMapped stops EF Core from mapping a column for Id, and the abstract getter makes
        /// every subclass return a value from its own mapped properties.
        /// </summary>
        [NotMapped] public abstract int Id { get; }
        public string Definition { get; set; }
        public Databases Database { get; set; }
        public string ObjectType { get; set; }
        public string Name { get; set; }
        public string Schema { get; set; }
        public string Title { get; set; }
        public string DescriptionSource { get; set; }
        public int DatabaseId { get; set; }
        public string Source { get; set; }
        public string Status { get; set; }
        public string Subtype { get; set; }
        public string DescriptionSearch { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime DbmsCreationDate { get; set; }
        public DateTime DbmsLastModificationDate { get; set; }
        public DateTime SynchronizationDate { get; set; }
        public string SynchronizedBy { get; set; }
        public string Description { get; set; }
        public string DescriptionPlain { get; set; }
        public string Language { get; set; }
        public int ParentId { get; set; }
        public string ParentObjectType { get; set; }
        /// <summary>
        /// Starts as an empty list rather than null, so items can be added to a newly constructed
        /// object right away.
        /// </summary>
        public virtual ICollection<CustomFields> CustomFields { get; set; } = new List<CustomFields>();
    }
}
