/*
 * History row recording that an object, given by id and type, entered a workflow status. It keeps
 * who set it, when, the name, and whether users were notified.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class WorkflowStatusHistory
    {
        public int ObjectId { get; set; }
        public string ObjectType { get; set; }
        /// <summary>
        /// The Status navigation sits beside the nullable StatusId, so a history row can exist
        /// without a status.
        /// </summary>
        public WorkflowStatuses Status { get; set; }
        public DateTime CreationDate { get; set; }
        public int WorkflowStatusHistoryId { get; set; }
        public string CreatedBy { get; set; }
        public string Name { get; set; }
        public int? StatusId { get; set; }
        public bool UsersNotified { get; set; }
    }
}
