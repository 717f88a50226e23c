/*
 * Classificator definition holding five fixed custom field slots. The properties numbered 1 to 5
 * describe the same slot, so slot 3 is CustomField3Id, CustomField3Name, CustomField3Definition,
 * CustomField3ClassId and its two profiling settings. Only Description takes part in
 * IBaseDescription; the plain and search forms sit beside it without IDescription.
 */
using System;
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class Classificators : IBaseDescription
    {
        public int ClassificatorId { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// Slot ids are nullable, unlike the ClassId values, so a slot can have no custom field id
        /// while its ClassId still holds an int.
        /// </summary>
        public int? CustomField1Id { get; set; }
        public int? CustomField2Id { get; set; }
        public int? CustomField3Id { get; set; }
        public int? CustomField4Id { get; set; }
        public int? CustomField5Id { get; set; }
        public string Description { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string CustomField1Name { get; set; }
        public string CustomField1Definition { get; set; }
        public int CustomField1ClassId { get; set; }
        public string CustomField2Name { get; set; }
        public string CustomField2Definition { get; set; }
        public int CustomField2ClassId { get; set; }
        public string CustomField3Name { get; set; }
        public string CustomField3Definition { get; set; }
        public int CustomField3ClassId { get; set; }
        public string CustomField4Name { get; set; }
        public string CustomField4Definition { get; set; }
        public int CustomField4ClassId { get; set; }
        public string CustomField5Name { get; set; }
        public string CustomField5Definition { get; set; }
        public int CustomField5ClassId { get; set; }
        public string DisplayName { get; set; }
        public string DescriptionPlain { get; set; }
        public string DescriptionSearch { get; set; }
        /// <summary>
        /// Profiling settings are strings, not booleans, one pair per slot.
        /// </summary>
        public string CustomField1ProfilingDisabled { get; set; }
        public string CustomField1ProfilingValuesDisabled { get; set; }
        public string CustomField2ProfilingDisabled { get; set; }
        public string CustomField2ProfilingValuesDisabled { get; set; }
        public string CustomField3ProfilingDisabled { get; set; }
        public string CustomField3ProfilingValuesDisabled { get; set; }
        public string CustomField4ProfilingDisabled { get; set; }
        public string CustomField4ProfilingValuesDisabled { get; set; }
        public string CustomField5ProfilingDisabled { get; set; }
        public string CustomField5ProfilingValuesDisabled { get; set; }
    }
}
