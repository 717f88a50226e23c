using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models.Query.Classification
{
    public class FirstClassificatorCustomFieldsResult
    {
        public string ClassificationCustomField { get; set; }
        public string TypeCustomField { get; set; }
    }
}
