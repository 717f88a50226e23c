/*
 * One entry of a column's values list: the value text, its type and an optional row count. It can
 * be built by hand with date strings passed in, or loaded from a reader row by column name.
 */
using System;
using System.Data.Common;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.DataProfiling
{
    public class ColumnValuesDataObject : IInitializable
    {
        public int TableId { get; set; }
        public int ValueId { get; set; }
        public int ColumnId { get; set; }
        public string Value { get; set; }
        public string Type { get; set; }
        public long? RowCount { get; set; }
        public string LastModificationDate { get; set; }
        public string CreationDate { get; set; }
        
        public ColumnValuesDataObject()
        {
        }
        /// <summary>
        /// The int? row count widens to long?. TableId and ValueId stay 0 here.
        /// </summary>
        public ColumnValuesDataObject(int columnId, string value, int? rowCount, string valuesListType, string creationDate, string lastModificationDate)
        {
            this.ColumnId = columnId;
            this.Value = value;
            this.RowCount = rowCount;
            this.Type = valuesListType;
            this.CreationDate = creationDate;
            this.LastModificationDate = lastModificationDate;
        }
        /// <summary>
        /// Loading from a reader fills only the fields named in Initialize. TableId and both date
        /// strings keep their defaults.
        /// </summary>
        public ColumnValuesDataObject(DbDataReader data)
        {
            Initialize(data);
        }

        public void Initialize(DbDataReader data)
        {
            ValueId = data.Field<int>("value_id");
            ColumnId = data.Field<int>("column_id");
            Value = data.Field<string>("value");
            // Read as long?, unlike the int? taken by the manual constructor.
            RowCount = data.Field<long?>("row_count");
            Type = data.Field<string>("type");
        }
    }
}
