/*
 * Describes one numbered custom field of a classificator. It derives comma-separated lists from
 * its definition and profiling settings, recomputing them on every read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.Model.Enums;

namespace Brivitro.Model.Data.Classificator
{
    public class ClassificatorCustomField
    {
        /// <summary>
        /// A CustomFieldClassId equal to this value makes IsClassificatorCustomFieldClass true.
        /// </summary>
        public const int CLASSIFICATION_CLASS_ID = 5;
        
        /// <summary>
        /// Name of custom field
        /// </summary>
        public string Title { get; set; }
        public int? Id { get; set; }

        /// <summary>
        /// Number of custom field ( 1, 2, 3, 4, 5)
        /// </summary>
        public int Number { get; set; }
        public string Definition { get; set; }

        /// <summary>
        /// Splits on commas and trims each item, so ' a, b ' gives a and b. The default empty
        /// string gives one empty item; only null gives an empty sequence.
        /// </summary>
        public IEnumerable<string> ProfilingDistributionDisabledSplitted => 
            ProfilingDistributionDisabled?.Split(',')?.Select(customField => customField?.Trim()) ?? Enumerable.Empty<string>();

        public IEnumerable<string> ProfilingValuesDisabledSplitted =>
            ProfilingValuesDisabled?.Split(',')?.Select(customField => customField?.Trim()) ?? Enumerable.Empty<string>();
        public string IdFieldName { get; set; }
        public string ValueFieldName { get; set; }
        public int? CustomFieldClassId { get; set; }
        public string CustomFieldFieldName { get; set; }
        /// <summary>
        /// Unlike the profiling lists, this one drops blank items, so 'x, ,y,' gives x and y, and a
        /// null definition gives no items.
        /// </summary>
        public IEnumerable<string> DefinitionValues => 
            Definition?.Split(',').Select(x => x.Trim()).Where(x => !string.IsNullOrEmpty(x)) ?? Array.Empty<string>();
        /// <summary>
        /// A field counts as used only when its title has non-whitespace text;
        /// ClassificatorModel.UsedFields filters on this.
        /// </summary>
        public bool IsUsed => !String.IsNullOrWhiteSpace(Title);

        public bool IsClassificatorCustomFieldClass => CustomFieldClassId == CLASSIFICATION_CLASS_ID;

        public string ProfilingDistributionDisabled { get; set; } = string.Empty;
        public string ProfilingValuesDisabled { get; set; } = string.Empty;

        /// <summary>
        /// Virtual; IClassificatorModelExtensions.GetFieldDefinition reads the definition through
        /// this method, so an override changes what that lookup returns.
        /// </summary>
        public virtual string GetDefinition()
        {
            return Definition;
        }
    }
}
