/*
 * Entity for a trigger on a table. It holds the trigger's definition text, bool flags for timing
 * (Before, After, InsteadOf) and for the firing events (OnInsert, OnUpdate, OnDelete), a disabled
 * flag, a source, and creation and modification fields.
 */
using System;
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class Triggers : CustomFieldsData, IBaseDescription, IMetadataWithSource
    {
        public int TriggerId { get; set; }
        public Tables Table { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public int TableId { get; set; }
        public string Description { get; set; }
        public string Subtype { get; set; }
        public string Source { get; set; }
        public string Status { get; set; }
        public string Definition { get; set; }
        /// <summary>
        /// Each timing and event flag is its own bool, so nothing in the type stops several of them
        /// from being true at once.
        /// </summary>
        public bool Before { get; set; }
        public bool After { get; set; }
        public bool InsteadOf { get; set; }
        public bool OnInsert { get; set; }
        public bool OnUpdate { get; set; }
        public bool OnDelete { get; set; }
        /// <summary>
        /// Disabled is a plain bool here, so it is false on a new instance. TablesRelations and
        /// UniqueConstraints hold a nullable flag instead.
        /// </summary>
        public bool Disabled { get; set; }
        public string ModifiedBy { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public DateTime CreationDate { get; set; }
    }
}
