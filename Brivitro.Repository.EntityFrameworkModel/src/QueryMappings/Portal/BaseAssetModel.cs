/*
 * Plain settable holder of one asset's identity, naming, status and parent fields; several models
 * here derive from it and add one or a few properties.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal
{
    public class BaseAssetModel
    {
        public string Type { get; set; }
        public int Id { get; set; }
        public int? DataSourceId { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string SubType { get; set; }
        public string Status { get; set; }
        public string Source { get; set; }
        /// <summary>
        /// ParentId, IconId and DataSourceId may be null, while Id and ShowSchema always hold a
        /// value, 0 and false when unset.
        /// </summary>
        public int? ParentId { get; set; }
        public int? IconId { get; set; }
        public bool ShowSchema { get; set; }
        public string Schema { get; set; }
        public string SubTypeName { get; set; }
        public string ParentType { get; set; }
        public string DisplayNameFilter { get; set; }
    }
}
