/*
 * Plain holder for one feedback entry: its id, type string, creation date and a nullable resolved
 * flag.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings
{
    public class ObjectFeedbackIDsResult
    {
        public DateTime CreationDate { get; set; }
        public string Type { get; set; }
        public int FeedbackId { get; set; }
        public bool? Resolved { get; set; }
    }
}
