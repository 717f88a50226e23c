using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models.Query.Classification
{
    public class ClassificationDataSourceStats
    {
        public int TotalCount { get; set; }
        public int ClassifiedCount { get; set; }
        public string DatabaseTitle { get; set; }
        public int DatabaseId { get; set; }
        public string ObjectClass { get; set; }
        public string DatabaseType { get; set; }
    }
}
