using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings
{
    public class FeedbackGroup
    {
        public string Type { get; set; }
        public bool? Resolved { get; set; }
    }
}
