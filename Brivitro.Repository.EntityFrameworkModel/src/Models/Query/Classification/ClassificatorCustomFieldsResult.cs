using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models.Query.Classification
{
    public class ClassificatorCustomFieldsResult
    {
        public string ClassificationCustomFields { get; set; }
        public string TypeCustomFields { get; set; }
    }
}
