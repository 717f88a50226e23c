/*
 * Extends BaseAssetModel with one extra string property, Definition.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal
{
    public class AssetWithDefinitionModel : BaseAssetModel
    {
        public string Definition { get; set; }
    }
}
