/*
 * A change row for a trigger that pairs each tracked value with a Before-prefixed copy of its
 * earlier value, so old and new can be set side by side. It implements ISCTChange, as
 * TablesChanges does.
 */
using System;
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class TriggersChanges : ISCTChange
    {
        public int TriggerId { get; set; }
        public int TableId { get; set; }
        /// <summary>
        /// UpdateId is a plain int here, whereas TablesChanges allows null.
        /// </summary>
        public int UpdateId { get; set; }
        public int Id { get; set; }
        public string Type { get; set; }
        public int DatabaseId { get; set; }
        public string Operation { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Each name is Before plus the field, so BeforeBefore is the earlier value of Before and
        /// BeforeAfter the earlier value of After. Flags that Triggers holds as bools are strings
        /// here, so they are compared as text.
        /// </summary>
        public string BeforeBefore { get; set; }
        public string Before { get; set; }
        public string BeforeAfter { get; set; }
        public string After { get; set; }
        public string BeforeInsteadOf { get; set; }
        public string InsteadOf { get; set; }
        public string BeforeOnInsert { get; set; }
        public string OnInsert { get; set; }
        public string BeforeOnUpdate { get; set; }
        public string OnUpdate { get; set; }
        public string BeforeOnDelete { get; set; }
        public string OnDelete { get; set; }
        public string BeforeDisabled { get; set; }
        public string Disabled { get; set; }
        public string BeforeDefinition { get; set; }
        public string Definition { get; set; }
        public string DescriptionBy { get; set; }
    }
}
