/*
 * Holds three asset models, inflow, outflow and processor, each beside its own display name filter
 * string, separate from the DisplayNameFilter property on BaseAssetModel.
 */
using System;
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.DataLineageQueryMappings
{
    public class DataFlowAssetsModel
    {
        public string InflowDisplayNameFilter { get; set; }
        public BaseAssetModel InflowAsset { get; set; }
        public string OutflowDisplayNameFilter { get; set; }
        public BaseAssetModel OutflowAsset { get; set; }
        public string ProcessorDisplayNameFilter { get; set; }
        public BaseAssetModel ProcessorAsset { get; set; }
    }
}
