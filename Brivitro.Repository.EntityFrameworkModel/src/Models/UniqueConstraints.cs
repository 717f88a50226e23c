/*
 * Entity for a unique constraint or primary key on a table, with PrimaryKey telling the two apart.
 * Its columns are UniqueConstraintsColumns rows. Besides description and creation and modification
 * fields, it carries SourceId, UpdateId and TempSyncStatus.
 */
using System;
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class UniqueConstraints : CustomFieldsData, IBaseDescription, IMetadata, ISourceName
    {
        public Tables Table { get; set; }
        /// <summary>
        /// The collection starts as an empty list, so a new constraint can take columns at once.
        /// </summary>
        public virtual ICollection<UniqueConstraintsColumns> UniqueConstraintsColumns { get; set; } = new List<UniqueConstraintsColumns>();
        public int UniqueConstraintId { get; set; }
        public bool PrimaryKey { get; set; }
        public int TableId { get; set; }
        public string Source { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// Disabled is nullable, so null is a third value beside true and false.
        /// </summary>
        public bool? Disabled { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public int? SourceId { get; set; }
        /// <summary>
        /// TempSyncStatus is a plain bool, so it is false on a new instance unless set.
        /// </summary>
        public bool TempSyncStatus { get; set; }
        public int? UpdateId { get; set; }
    }
}
