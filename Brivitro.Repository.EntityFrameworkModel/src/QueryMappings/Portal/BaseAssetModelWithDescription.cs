/*
 * Extends BaseAssetModel with one extra string property, Description.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal
{
    public class BaseAssetModelWithDescription : BaseAssetModel
    {
        public string Description { get; set; }
    }
}
