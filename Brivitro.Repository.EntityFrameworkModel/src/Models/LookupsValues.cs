/*
 * Entity for one value of a lookup, with value text, title, description, status and audit fields.
 */
using System;
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class LookupsValues : CustomFieldsData, IBaseDescription, IMetadata, ITitle
    {
        /// <summary>
        /// LookupId is the key behind Lookup; LookupsValuesCount holds per-column row counts for
        /// this value in a list that starts empty.
        /// </summary>
        public int LookupId { get; set; }
        public int ValueId { get; set; }
        public Lookups Lookup { get; set; }
        public virtual ICollection<LookupsValuesCount> LookupsValuesCount { get; set; } = new List<LookupsValuesCount>();
        public string Description { get; set; }
        public string Value { get; set; }
        public string Title { get; set; }
        public string Status { get; set; }
        public string ModifiedBy { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public DateTime CreationDate { get; set; }
    }
}
