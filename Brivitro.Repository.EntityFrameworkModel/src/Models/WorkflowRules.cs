/*
 * Entity for a rule attached to a workflow status. It has a target and a rule type, and may be
 * tied to a role, a user group or a custom field through nullable ids, each with its own
 * navigation.
 */
using System;
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class WorkflowRules : IMetadata
    {
        public int WorkflowRuleId { get; set; }
        public string RuleTarget { get; set; }
        /// <summary>
        /// RoleId, UserGroupId and CustomFieldId are nullable, so a rule may leave any of them
        /// unset. WorkflowStatusId is always required.
        /// </summary>
        public int? RoleId { get; set; }
        public int? UserGroupId { get; set; }
        public int? CustomFieldId { get; set; }
        public string RuleType { get; set; }
        public int WorkflowStatusId { get; set; }
        public CustomFields CustomField { get; set; }
        public UserGroups UserGroup { get; set; }
        public Roles Role { get; set; }
        public WorkflowStatuses WorkflowStatus { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string CreatedBy { get; set; }
        public string ModifiedBy { get; set; }
    }
}
