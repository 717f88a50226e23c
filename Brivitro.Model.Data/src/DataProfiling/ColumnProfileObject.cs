/*
 * One bucket or value row of a column's profile, loaded from a reader row by column name through
 * the Field extension. Besides the stored properties, GroupLabelRange gives the first line of the
 * group label.
 */
using System;
using System.Data.Common;
using System.Linq;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.DataProfiling
{
    public class ColumnProfileObject : IInitializable
    {
        public int ValueId { get; set; }
        public int ColumnId { get; set; }
        public string Type { get; set; }
        public string GroupLabel { get; set; }
        public string GroupLabelRange 
        { 
            get 
            {
                // Splitting on Environment.NewLine makes the result depend on the platform's line
                // ending. With "\r\n", the label "1-10\r\n(40 rows)" gives "1-10".
                var labels = GroupLabel?.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
                if (labels == null)
                {
                    return null;
                }
                // Split always returns at least one element, so this is the first segment. An
                // empty label gives an empty string; only a null label gives null.
                var firstLabel = labels.FirstOrDefault();
                return firstLabel?.ToString();
            } 
        }
        /// <summary>
        /// These are typed object because Initialize stores boxed floats in them.
        /// </summary>
        public object ValueMin { get; set; }
        public object ValueMax { get; set; }
        public int ValueSort { get; set; }
        public int RowCount { get; set; }
        public string Source { get; set; }
        /// <summary>
        /// Initialize leaves these date and user fields untouched, so they stay null unless a
        /// caller sets them.
        /// </summary>
        public string LastModificationDateString { get; set; }
        public string CreationDateString { get; set; }
        public string CreatedBy { get; set; }
        public string ModifiedBy { get; set; }

        public void Initialize(DbDataReader dataRow)
        {
            ValueId = dataRow.Field<int>("value_id");
            ColumnId = dataRow.Field<int>("column_id");
            Type = dataRow.Field<string>("type");
            GroupLabel = dataRow.Field<string>("group_label");
            // Both bounds are read as float and boxed into object properties, so callers must
            // unbox them as float.
            ValueMin = dataRow.Field<float>("value_min");
            ValueMax = dataRow.Field<float>("value_max");
            ValueSort = dataRow.Field<int>("value_sort");
            RowCount = dataRow.Field<int>("row_count");
            Source = dataRow.Field<string>("source");
        }
    }
}
