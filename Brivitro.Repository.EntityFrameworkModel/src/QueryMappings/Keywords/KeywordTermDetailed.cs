using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords
{
    public class KeywordTermDetailed
    {
        public string DescriptionPlain { get; set; }
        public string DatabaseTitle { get; set; }
        public int DatabaseId { get; set; }
    }
}
