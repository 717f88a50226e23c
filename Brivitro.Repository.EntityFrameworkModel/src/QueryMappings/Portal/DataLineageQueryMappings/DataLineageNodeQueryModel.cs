/*
 * Holds one lineage node: an asset, whether it is a processor, a count, a source string, and
 * process and flow ids that may be null.
 */
using System;
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.LinkedAssetsQueryMappings;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.DataLineageQueryMappings
{
    public class DataLineageNodeQueryModel
    {
        public BaseAssetQueryModel Asset { get; set; }
        public bool IsProcessor { get; set; }
        public int Count { get; set; }
        public int? ProcessId { get; set; }
        public int? FlowId { get; set; }
        public string Source { get; set; }
    }
}
