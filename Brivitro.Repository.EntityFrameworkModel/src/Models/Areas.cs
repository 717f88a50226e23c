/*
 * Area entity, a node in a tree inside one domain. On top of the shared title, description,
 * metadata and workflow fields, it carries ERD diagram contents and display settings.
 */
using System;
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class Areas : BaseInformationArchitectureObject, IBaseDescription, IMetadata, ITitle, IWorkflow
    {
        public virtual ICollection<ErdNodesColumns> ErdNodesColumns { get; set; } = new List<ErdNodesColumns>();
        public int AreaId { get; set; }
        public Areas ParentArea { get; set; }
        public Domains Domain { get; set; }
        public int DomainId { get; set; }
        /// <summary>
        /// This key is nullable, so an area can have no parent; DomainId is not nullable, so every
        /// area belongs to a domain.
        /// </summary>
        public int? ParentAreaId { get; set; }
        public virtual ICollection<ErdNodes> ErdNodes { get; set; } = new List<ErdNodes>();
        public virtual ICollection<ErdLinks> ErdLinks { get; set; } = new List<ErdLinks>();
        public virtual ICollection<ErdPostIts> ErdPostIts { get; set; } = new List<ErdPostIts>();
        public string ErdLinkStyle { get; set; }
        public bool? ErdShowTypes { get; set; }
        public bool ErdShowNullable { get; set; }
    }
}
