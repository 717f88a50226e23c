/*
 * Approved is a nullable bool and holds three states: unset, true and false. The approver and
 * approval time are nullable as well.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public abstract class ApprovableSuggestion
    {
        public bool? Approved { get; set; }
        public string ApprovedBy { get; set; }
        public DateTime? ApprovedAt { get; set; }
    }
}
