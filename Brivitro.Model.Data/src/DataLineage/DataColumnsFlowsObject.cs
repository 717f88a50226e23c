/*
 * A slimmer, read-only view of a data_columns_flows row: the flow id, both column ends, the source
 * and the data flow type of each side. Properties have private setters, so values come only from
 * Initialize, called by the reader constructor or directly. A default-constructed instance keeps 0
 * for every id and null for every string.
 */
using Brivitro.Helpers.Extensions;
using System.Data.Common;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.DataLineage
{
    ///<summary>
    /// Data model for [dbo].[data_columns_flows]
    /// </summary>
    public class DataColumnsFlowsObject : IInitializable
    {
        /// <summary>
        /// Unlike DataColumnsFlowObject there is no -1 marker, so an unloaded instance shows
        /// DataColumnsFlowId 0.
        /// </summary>
        public int DataColumnsFlowId { get; private set; }
        public int InflowId { get; private set; }
        public int InflowColumnId { get; private set; }
        public int OutflowId { get; private set; }
        public int OutflowColumnId { get; private set; }
        public string Source { get; private set; }
        public string InflowDataFlowType { get; private set; }
        public string OutflowDataFlowType { get; private set; }

        public DataColumnsFlowsObject()
        {

        }

        public DataColumnsFlowsObject(DbDataReader data)
        {
            this.Initialize(data);
        }

        /// <summary>
        /// All ids are read as non-nullable ints. This differs from DataColumnsFlowObject, so rows
        /// passed here need both inflow and outflow ids filled.
        /// </summary>
        public void Initialize(DbDataReader data)
        {
            this.DataColumnsFlowId = data.Field<int>("data_columns_flow_id");
            this.InflowId = data.Field<int>("inflow_id");
            this.InflowColumnId = data.Field<int>("inflow_column_id");
            this.OutflowId = data.Field<int>("outflow_id");
            this.OutflowColumnId = data.Field<int>("outflow_column_id");
            this.Source = data.Field<string>("source");
            // These two data flow type columns have no counterpart in DataColumnsFlowObject.
            this.InflowDataFlowType = data.Field<string>("inflow_data_flow_type");
            this.OutflowDataFlowType = data.Field<string>("outflow_data_flow_type");
        }
    }
}
