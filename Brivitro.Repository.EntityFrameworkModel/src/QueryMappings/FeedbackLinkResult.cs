using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings
{
    public class FeedbackLinkResult
    {
        public string Name { get; set; }
        public string Title { get; set; }
        public string Source { get; set; }
        public string Status { get; set; }
        public string Subtype { get; set; }
        public string Path { get; set; }
        public string ParentName { get; set; }
        public int? ParentObjectId { get; set; }
        public string ParentSchema { get; set; }
        public string ParentSource { get; set; }
        public string ParentStatus { get; set; }
        public string ParentSubtype { get; set; }
        public string ParentTitle { get; set; }
        public string ParentType { get; set; }
        public int? IconId { get; set; }
        public int? ContainerId { get; set; }
        public int FeedbackId { get; set; }
        public string ObjectType { get; set; }
        public int? ObjectId { get; set; }
        public string Schema { get; set; }
    }
}
