using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models.Query.Classification
{
    public class ClassificationStats
    {
        public ClassificationStats() { }
        // One value/option/object type group of a classification and the number of its distinct columns.
        public ClassificationStats(string value, string option, string objectType, int count) { Value = value; Option = option; ObjectClass = objectType; ClassifiedCount = count; }
        public string Value { get; set; }
        public string Option { get; set; }
        public int TotalCount { get; set; }
        public int ClassifiedCount { get; set; }
        public string ObjectClass { get; set; }
    }
}
