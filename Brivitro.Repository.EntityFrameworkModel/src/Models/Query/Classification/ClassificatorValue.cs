using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models.Query.Classification
{
    public class ClassificatorValue
    {
        public int Count { get; set; }
        public string Value { get; set; }
    }
}
