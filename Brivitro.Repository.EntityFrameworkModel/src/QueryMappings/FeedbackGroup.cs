using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings
{
    /// <summary>
    /// A feedback type with its resolved flag: a record, so two groups with the same values are the
    /// same dictionary key.
    /// </summary>
    public record FeedbackGroup
    {
        public FeedbackGroup()
        {
        }

        public FeedbackGroup(string type, bool? resolved)
        {
            Type = type;
            Resolved = resolved;
        }

        public string Type { get; set; }
        public bool? Resolved { get; set; }
    }
}
