/*
 * Describes one object on a side of a data flow, joined with its database, its process and its
 * processor, as read from a dropdown row. Direction, ObjectType, ObjectId, Source, ObjectName and
 * ObjectSource are assigned here but declared in BaseDataFlowObject, and the debugger view shows
 * Direction and ObjectName. The reader constructor calls the overriding Initialize, which fills
 * all of these from one row.
 */
using System;
using System.Data.Common;
using System.Diagnostics;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.Interfaces;

namespace Brivitro.Model.Data.DataLineage
{
    ///<summary>
    /// Data model for [dbo].[data_flow_objects_dropdown]
    /// </summary>
    [DebuggerDisplay("Direction = {Direction}, ObjectName = {ObjectName}")]
    public class DataFlowObject : BaseDataFlowObject, IStatus
    {
        /// <summary>
        /// ProcessorId, FlowId and ProcessId are non-nullable ints, so they stay 0 on a new object
        /// until Initialize runs.
        /// </summary>
        public int ProcessorId { get; set; }
        public int FlowId { get; set; }
        public int ProcessId { get; set; }
        /// <summary>
        /// The two dates are DateTime, not DateTime?, so an uninitialised object holds
        /// DateTime.MinValue in both.
        /// </summary>
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public string DatabaseName { get; set; }
        public int DatabaseId { get; set; }
        public string ObjectTitle { get; set; }
        public string ObjectSubtype { get; set; }
        public string Schema { get; set; }
        /// <summary>
        /// ShowSchema and ShowSchemaOverride are nullable, so each can be left unset apart from the
        /// other, and this code does not combine them.
        /// </summary>
        public bool? ShowSchema { get; set; }
        public bool? ShowSchemaOverride { get; set; }
        public string ProcessName { get; set; }
        public string ProcessExternalId { get; set; }
        /// <summary>
        /// Read from is_process_in_same_processor. As a non-nullable bool it is false on a new
        /// object.
        /// </summary>
        public bool IsProcessInSameProcessor { get; set; }
        public string Status { get; set; }
        public string LineageSource { get; set; }

        public DataFlowObject()
        {
        }

        /// <summary>
        /// The call goes to the most derived override of Initialize, which is this class's version
        /// unless a subclass overrides it again.
        /// </summary>
        public DataFlowObject(DbDataReader data)
        {
            this.Initialize(data);
        }

        /// <summary>
        /// Overrides the base Initialize and does not call it, so every inherited field this type
        /// needs has to be assigned here. creation_date and last_modification_date must not be null
        /// in the row.
        /// </summary>
        public override void Initialize(DbDataReader data)
        {
            this.ProcessorId = data.Field<int>("processor_id");
            this.FlowId = data.Field<int>("flow_id");
            this.ProcessId = data.Field<int>("process_id");
            // Direction is kept as text exactly as stored in the row, and this code does not check
            // its value.
            this.Direction = data.Field<string>("direction");
            this.ObjectType = data.Field<string>("object_type");
            this.ObjectId = data.Field<int>("object_id");
            this.CreationDate = data.Field<DateTime>("creation_date");
            this.CreatedBy = data.Field<string>("created_by");
            this.LastModificationDate = data.Field<DateTime>("last_modification_date");
            this.ModifiedBy = data.Field<string>("modified_by");
            this.Source = data.Field<string>("source");
            this.LineageSource = data.Field<string>("lineage_source");

            this.DatabaseName = data.Field<string>("database_name");
            this.DatabaseId = data.Field<int>("database_id");
            this.ObjectName = data.Field<string>("object_name");
            this.ObjectTitle = data.Field<string>("object_title");
            this.ObjectSubtype = data.Field<string>("object_subtype");
            this.ObjectSource = data.Field<string>("object_source");
            this.ProcessName = data.Field<string>("process_name");
            this.ProcessExternalId = data.Field<string>("process_external_id");
            this.IsProcessInSameProcessor = data.Field<bool>("is_process_in_same_processor");

            // Schema is read from the object_schema column, not from a column named schema.
            this.Schema = data.Field<string>("object_schema");
            this.ShowSchema = data.Field<bool?>("show_schema");
            this.ShowSchemaOverride = data.Field<bool?>("show_schema_override");
            this.Status = data.Field<string>("status");
        }
    }
}
