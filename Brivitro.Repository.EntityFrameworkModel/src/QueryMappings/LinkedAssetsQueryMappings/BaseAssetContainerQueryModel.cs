/*
 * Asset row for a container that adds a schema display flag and a nullable override of that flag.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.LinkedAssetsQueryMappings
{
    public class BaseAssetContainerQueryModel : BaseAssetQueryModel
    {
        public bool ShowSchema { get; set; }
        /// <summary>
        /// ShowSchemaOverride is nullable, so null sets no override beside ShowSchema.
        /// </summary>
        public bool? ShowSchemaOverride { get; set; }
    }
}
