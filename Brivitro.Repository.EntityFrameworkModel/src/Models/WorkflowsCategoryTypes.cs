/*
 * Assigns a workflow to a category, given by type and name, with Workflow as the navigation.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class WorkflowsCategoryTypes
    {
        public Workflows Workflow { get; set; }
        public int WorkflowId { get; set; }
        public string CategoryType { get; set; }
        public string CategoryName { get; set; }
    }
}
