/*
 * Entity for a workflow that owns its statuses and the category types it is assigned to.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class Workflows
    {
        /// <summary>
        /// Default is a string here, not a bool as on UserGroups.
        /// </summary>
        public string Default { get; set; }
        public int WorkflowId { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Both collections start as empty lists, so a new workflow can take statuses and category
        /// types at once.
        /// </summary>
        public virtual ICollection<WorkflowStatuses> WorkflowStatuses { get; set; } = new List<WorkflowStatuses>();
        public virtual ICollection<WorkflowsCategoryTypes> WorkflowsCategoryTypes { get; set; } = new List<WorkflowsCategoryTypes>();
    }
}
