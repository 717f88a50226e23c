/*
 * Entity for a lookup in one database: name, title, plain and rich description, workflow status
 * and audit fields. It links to its database and holds collections of linked columns and of custom
 * fields, both starting as empty lists. The interfaces let generic code handle it by description,
 * metadata, title and workflow.
 */
using System;
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class Lookups : CustomFieldsData, IBaseDescription, IMetadata, ITitle, IWorkflow
    {
        public string ModifiedBy { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public DateTime CreationDate { get; set; }
        public int LookupId { get; set; }
        public int DatabaseId { get; set; }
        public int WorkflowStatusId { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string DescriptionPlain { get; set; }
        public Databases Database { get; set; }
        public string Description { get; set; }
        public virtual ICollection<Columns> Columns { get; set; } = new List<Columns>();
        public virtual ICollection<CustomFields> CustomFields { get; set; } = new List<CustomFields>();
    }
}
