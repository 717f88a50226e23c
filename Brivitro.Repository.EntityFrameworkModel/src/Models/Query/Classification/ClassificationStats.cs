using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models.Query.Classification
{
    public class ClassificationStats
    {
        public int TotalCount { get; set; }
        public int ClassifiedCount { get; set; }
        public string ObjectClass { get; set; }
    }
}
