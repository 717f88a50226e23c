/*
 * Flat row joining one object's fields, prefixed Object, with the fields of one of its columns,
 * prefixed Column, so a single instance carries both sides without nested models.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.StewardHubQueryMappings
{
    public class ColumnForTermSuggestionModel
    {
        public string ObjectName { get; set; }
        public string ObjectTitle { get; set; }
        public int ObjectId { get; set; }
        public string ObjectType { get; set; }
        public string ObjectSubType { get; set; }
        public string ObjectStatus { get; set; }
        public string ObjectSource { get; set; }
        public string ObjectSchema { get; set; }
        public bool ShowSchema { get; set; }
        public string ObjectDisplayNameFilter { get; set; }
        public int? DataSourceId { get; set; }
        /// <summary>
        /// ColumnId, ObjectId and the two column flags are non-nullable and read 0 or false when
        /// unset; DataSourceId alone among the ids may be null.
        /// </summary>
        public int ColumnId { get; set; }
        public string ColumnName { get; set; }
        public string ColumnTitle { get; set; }
        public string ColumnDataType { get; set; }
        public string ColumnSubType { get; set; }
        public string ColumnSource { get; set; }
        public string ColumnStatus { get; set; }
        public bool ColumnIsIdentity { get; set; }
        public bool ColumnIsNullable { get; set; }
        public string ColumnPath { get; set; }
        public string ColumnDescription { get; set; }
        public string ColumnComputedDefault { get; set; }
        public string ColumnDisplayNameFilter { get; set; }
    }
}
