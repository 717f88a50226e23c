/*
 * Adds audit metadata to an object with custom fields: who synchronized, modified and created it,
 * and its creation and last modification dates. Initialize reads these five values from the reader
 * row, then hands the reader to the base Initialize for the remaining fields.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.CustomFields;
using Brivitro.Model.Data.Common.Interfaces;
using System;
using System.Data.Common;

namespace Brivitro.Model.Data.Common.Objects
{
    public abstract class ExtendedBaseDataObjectWithCustomFields : BaseDataObjectWithCustomFields, IBaseMetadata, IObjectWithLinkedSource
    {
        public string SynchronizedBy { get; set; }
        public string ModifiedBy { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreationDate { get; set; }
        public DateTime? LastModificationDate { get; set; }
        /// <summary>
        /// Not set by Initialize, so it keeps its default unless assigned elsewhere.
        /// </summary>
        public string SubtypeDisplayText { get; set; }
        /// <summary>
        /// Not set by Initialize either.
        /// </summary>
        public int? LinkedSourceId { get; set; }

        public ExtendedBaseDataObjectWithCustomFields() { }

        public ExtendedBaseDataObjectWithCustomFields(DbDataReader data)
        {
            Initialize(data);
        }

        /// <summary>
        /// Maps data from data Reader to designated column in the class
        /// </summary>
        /// <param name="data">Database reader object</param>
        public override void Initialize(DbDataReader data)
        {
            SynchronizedBy = data.Field<string>("synchronized_by");
            ModifiedBy = data.Field<string>("modified_by");
            CreationDate = data.Field<DateTime?>("creation_date");
            CreatedBy = data.Field<string>("created_by");
            LastModificationDate = data.Field<DateTime?>("last_modification_date");
            base.Initialize(data);
        }
    }
}
