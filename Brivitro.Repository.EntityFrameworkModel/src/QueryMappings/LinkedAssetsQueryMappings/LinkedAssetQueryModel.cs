/*
 * Plain holder pairing an asset model with two flags; only IsImportant is nullable, so only it can
 * stay unset.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.LinkedAssetsQueryMappings
{
    public class LinkedAssetQueryModel
    {
        public BaseAssetQueryModel Object { get; set; }
        public bool? IsImportant { get; set; }
        public bool IsChildImportant { get; set; }
    }
}
