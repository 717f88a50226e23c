/*
 * Extends BaseAssetModel with an integer row count, StatsRowCount, which is zero when unset.
 */
using System;
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.StewardHubQueryMappings
{
    public class TableWithoutPKModel : BaseAssetModel
    {
        public int StatsRowCount { get; set; }
    }
}
