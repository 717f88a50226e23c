/*
 * Entity for one status within a workflow. It holds display colours for the light and dark themes,
 * a sort order, call-to-action text and a published flag. It links back to its Workflows parent
 * and out to its rules and to the areas, domains, glossary terms and lookups that are in this
 * status.
 */
using System;
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class WorkflowStatuses : IMetadata
    {
        public string ColorName { get; set; }
        /// <summary>
        /// Each collection starts as an empty list, so a new status can take related rows without
        /// null checks.
        /// </summary>
        public virtual ICollection<Areas> Areas { get; set; } = new List<Areas>();
        public virtual ICollection<Domains> Domains { get; set; } = new List<Domains>();
        public virtual ICollection<GlossaryTerms> GlossaryTerms { get; set; } = new List<GlossaryTerms>();
        public virtual ICollection<Lookups> Lookups { get; set; } = new List<Lookups>();
        /// <summary>
        /// WorkflowStatusHistories is a string, not a collection of WorkflowStatusHistory rows.
        /// </summary>
        public string WorkflowStatusHistories { get; set; }
        public string ColorDarkTheme { get; set; }
        public string ColorLightTheme { get; set; }
        public string Description { get; set; }
        public virtual ICollection<WorkflowRules> WorkflowRules { get; set; } = new List<WorkflowRules>();
        /// <summary>
        /// Sort is a plain int, so it is 0 on a new instance unless set.
        /// </summary>
        public int Sort { get; set; }
        public int WorkflowStatusId { get; set; }
        public int WorkflowId { get; set; }
        public bool Published { get; set; }
        public string CtaText { get; set; }
        public string Name { get; set; }
        public Workflows Workflow { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string CreatedBy { get; set; }
        public string ModifiedBy { get; set; }
    }
}
