/*
 * Entity for a glossary term in one database: title, plain and rich description, an AI description
 * with its author and date, workflow status with who changed it, when and with what note, and
 * creation and modification audit fields. It links to its database, to an optional parent term of
 * the same class, and to collections of mappings and custom fields. The interfaces it implements
 * let code written against them handle it alongside the other models.
 */
using System;
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class GlossaryTerms : CustomFieldsData, IBaseAiProperties, IBaseDescription, IMetadataWithSource, ITitle, IWorkflow
    {
        public int TermId { get; set; }
        public GlossaryTermTypes Type { get; set; }
        public int DatabaseId { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// ParentId is nullable and pairs with Parent, a reference to another GlossaryTerms, so
        /// terms can form a hierarchy and a term may have no parent.
        /// </summary>
        public int? ParentId { get; set; }
        public GlossaryTerms Parent { get; set; }
        public int WorkflowStatusId { get; set; }
        public int TypeId { get; set; }
        public string DescriptionPlain { get; set; }
        public Databases Database { get; set; }
        public string Description { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public int WorkflowStatusChangedByUserId { get; set; }
        public string WorkflowStatusChangedByUser { get; set; }
        public DateTime WorkflowStatusChangeDate { get; set; }
        public string WorkflowStatusChangeNote { get; set; }
        public DateTime DescriptionAiCreationDate { get; set; }
        public string DescriptionAi { get; set; }
        public string DescriptionAiBy { get; set; }
        /// <summary>
        /// Both collections start as empty lists, so items can be added to a new instance without a
        /// null check.
        /// </summary>
        public virtual ICollection<GlossaryMappings> GlossaryMappings { get; set; } = new List<GlossaryMappings>();
        public string Source { get; set; }
        public virtual ICollection<CustomFields> CustomFields { get; set; } = new List<CustomFields>();
    }
}
