using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.LinkedAssetsQueryMappings
{
    public class AreaLinksQueryModel
    {
        public string Title { get; set; }
        public int? AreaId { get; set; }
        public string Type { get; set; }
    }
}
