/*
 * Holds one column-to-column lineage link, with an inflow side and an outflow side, plus its
 * position in the source text and how it was derived. An instance is filled from a DbDataReader
 * row through the reader constructor or a direct call to Initialize. The parameterless constructor
 * leaves an empty object whose id stays -1 and whose BlockEdit stays false. Initialize copies each
 * column into its property and then passes the same row to the CustomFieldsData base, so the row
 * must carry both the flow columns and whatever the base reads.
 */
using System.Data.Common;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.CustomFields;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.DataLineage
{
    ///<summary>
    /// Data model for [dbo].[data_columns_flows]
    /// </summary>
    public class DataColumnsFlowObject : CustomFieldsData, IStatus, IInitializable
    {
        /// <summary>
        /// Holds -1 until Initialize sets it from a row, which separates a new, unsaved flow from a
        /// loaded one.
        /// </summary>
        public int DataColumnsFlowId { get; set; } = -1;
        /// <summary>
        /// Nullable, so a flow read from a row without a process keeps null here rather than 0.
        /// </summary>
        public int? FlowProcessId { get; set; }

        /// <summary>
        /// Filled from text_value_flow_process_id, a separate column from flow_process_id.
        /// </summary>
        public int? TextValueProcessId { get; set; }
        /// <summary>
        /// The seven Inflow properties mirror the seven Outflow properties below, and each side is
        /// read from columns with the matching inflow_ or outflow_ prefix, so a change to one side
        /// usually needs the same change on the other.
        /// </summary>
        public int? InflowId { get; set; }
        public int? InflowColumnId { get; set; }
        public string InflowColumnName { get; set; }
        public string InflowColumnPath { get; set; }
        public string InflowColumnItemType { get; set; }
        public string InflowParameterMode { get; set; }
        public string InflowColumnType { get; set; }

        public int? OutflowId { get; set; }
        public int? OutflowColumnId { get; set; }
        public string OutflowColumnName { get; set; }
        public string OutflowColumnPath { get; set; }
        public string OutflowColumnItemType { get; set; }
        public string OutflowParameterMode { get; set; }
        public string OutflowColumnType { get; set; }

        public string Source { get; set; }
        public string Description { get; set; }
        public string Transformation { get; set; }
        /// <summary>
        /// Each of the From/To pairs is nullable on its own, so code using them cannot assume that
        /// a From value comes with its To value.
        /// </summary>
        public int? LineFrom { get; set; }
        public int? LineTo { get; set; }
        public int? CharFrom { get; set; }
        public int? CharTo { get; set; }
        public int? IndexFrom { get; set; }
        public int? IndexTo { get; set; }
        /// <summary>
        /// A null IsDirect is kept apart from false, so any check for indirect flows has to decide
        /// how to treat null.
        /// </summary>
        public bool? IsDirect { get; set; }
        /// <summary>
        /// A plain bool, so a new object starts at false and a loaded one takes block_edit from the
        /// row.
        /// </summary>
        public bool BlockEdit { get; set; }
        public string Status { get; set; }

        public string InflowTextValueType { get; set; }
        /// <summary>
        /// Both JSON properties are read from inflow_text_value and outflow_text_value, not from
        /// columns ending in _json.
        /// </summary>
        public string InflowTextValueJson { get; set; }
        public string OutflowTextValueType { get; set; }
        public string OutflowTextValueJson { get; set; }
        public string LineageSource { get; set; }

        public DataColumnsFlowObject()
        {
        }

        /// <summary>
        /// Initialize reads from the reader at once, so the reader must already be positioned on a
        /// row.
        /// </summary>
        public DataColumnsFlowObject(DbDataReader data)
        {
            this.Initialize(data);
        }

        /// <summary>
        /// Most ids here are nullable, so either side of the flow can be missing in a row.
        /// data_columns_flow_id and block_edit must be present.
        /// </summary>
        public void Initialize(DbDataReader data)
        {
            // Overwrites the -1 default, so after Initialize the object counts as loaded.
            this.DataColumnsFlowId = data.Field<int>("data_columns_flow_id");
            this.FlowProcessId = data.Field<int?>("flow_process_id");
            this.InflowId = data.Field<int?>("inflow_id");
            this.InflowColumnId = data.Field<int?>("inflow_column_id");
            this.InflowColumnName = data.Field<string>("inflow_column_name");
            this.InflowColumnPath = data.Field<string>("inflow_column_path");
            this.InflowColumnItemType = data.Field<string>("inflow_column_item_type");
            this.InflowParameterMode = data.Field<string>("inflow_parameter_mode");
            this.InflowColumnType = data.Field<string>("inflow_column_type");
            this.OutflowId = data.Field<int?>("outflow_id");
            this.OutflowColumnId = data.Field<int?>("outflow_column_id");
            this.OutflowColumnName = data.Field<string>("outflow_column_name");
            this.OutflowColumnPath = data.Field<string>("outflow_column_path");
            this.OutflowColumnItemType = data.Field<string>("outflow_column_item_type");
            this.OutflowParameterMode = data.Field<string>("outflow_parameter_mode");
            this.OutflowColumnType = data.Field<string>("outflow_column_type");

            // LineageSource is read right after Source, although it is declared at the end of the
            // class. Both are plain text with no link between them in this code.
            this.Source = data.Field<string>("source");
            this.LineageSource = data.Field<string>("lineage_source");
            this.Description = data.Field<string>("description");
            this.Transformation = data.Field<string>("transformation");
            this.LineFrom = data.Field<int?>("line_from");
            this.LineTo = data.Field<int?>("line_to");
            this.CharFrom = data.Field<int?>("char_from");
            this.CharTo = data.Field<int?>("char_to");
            this.IndexFrom = data.Field<int?>("index_from");
            this.IndexTo = data.Field<int?>("index_to");
            this.IsDirect = data.Field<bool?>("is_direct");
            this.BlockEdit = data.Field<bool>("block_edit");
            this.Status = data.Field<string>("status");

            // The four text value fields are kept as raw strings, and no JSON parsing happens
            // here.
            this.InflowTextValueType = data.Field<string>("inflow_text_value_type");
            this.InflowTextValueJson = data.Field<string>("inflow_text_value");
            this.OutflowTextValueType = data.Field<string>("outflow_text_value_type");
            this.OutflowTextValueJson = data.Field<string>("outflow_text_value");
            this.TextValueProcessId = data.Field<int?>("text_value_flow_process_id");
            
            // The base class fills the custom fields last, from the same row, after every
            // column-level property is set.
            base.Initialize(data);
        }
    }
}
