/*
 * Describes a data process together with details about its processor, loaded from one DbDataReader
 * row. Initialize sets the fields declared here and the shared ones inherited from
 * BaseDataProcessObject, such as Name, Script and the description variants. The reader must
 * already be on a row when the reader constructor or Initialize runs.
 */
using System;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.Interfaces;

namespace Brivitro.Model.Data.DataLineage
{
    ///<summary>
    /// Data model for [dbo].[data_flow_objects],[dbo].[data_process],[dbo].[data_processor]
    /// </summary>
    public class DataProcessObject : BaseDataProcessObject, IBasicIdentification
    {
        public int ProcessId { get; set; }
        public int ProcessorDatabaseId { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        /// <summary>
        /// Nullable, so a row with no linked source keeps null instead of 0.
        /// </summary>
        public int? LinkedSourceId { get; set; }
        public bool BlockEdit { get; set; }
        /// <summary>
        /// Nullable, so a process without an explicit order keeps null rather than being given a
        /// position of 0.
        /// </summary>
        public int? ProcessOrder { get; set; }
        public string ProcessorName { get; set; }
        public string ProcessorSchema { get; set; }
        public string LineageSource { get; set; }

        public DataProcessObject()
        {
        }

        /// <summary>
        /// Reads the reader's current row right away, through the override of Initialize below.
        /// </summary>
        public DataProcessObject(DbDataReader data)
        {
            this.Initialize(data);
        }

        /// <summary>
        /// Overrides the base initialization, so it must set the inherited fields as well as this
        /// class's own. Column names and types must match the query that produces the reader.
        /// </summary>
        public override void Initialize(DbDataReader data)
        {
            this.ProcessId = data.Field<int>("process_id");
            // Name, ProcessorType, ProcessorId, Source, Script, the description fields and
            // ExternalId are inherited members set from this row.
            this.Name = data.Field<string>("name");
            this.ProcessorType = data.Field<string>("processor_type");
            this.ProcessorId = data.Field<int>("processor_id");
            this.ProcessorDatabaseId = data.Field<int>("processor_database_id");
            this.ProcessorName = data.Field<string>("processor_name");
            this.ProcessorSchema = data.Field<string>("processor_schema");
            this.CreationDate = data.Field<DateTime>("creation_date");
            this.CreatedBy = data.Field<string>("created_by");
            this.LastModificationDate = data.Field<DateTime>("last_modification_date");
            this.ModifiedBy = data.Field<string>("modified_by");
            this.Source = data.Field<string>("source");
            this.LineageSource = data.Field<string>("lineage_source");
            this.Script = data.Field<string>("script");
            this.Description = data.Field<string>("description");
            this.DescriptionPlain = data.Field<string>("description_plain");
            this.DescriptionSearch = data.Field<string>("description_search");
            // Read as int? so that a database NULL can come through as null.
            this.LinkedSourceId = data.Field<int?>("linked_source_id");
            this.BlockEdit = data.Field<bool>("block_edit");
            this.ProcessOrder = data.Field<int?>("process_order");
            this.ExternalId = data.Field<string>("external_id");
        }
    }
}
