using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class GlossaryMappings
    {
        public int ObjectId { get; set; }
        public int? ElementId { get; set; }
        public string ObjectType { get; set; }
        public GlossaryTerms Term { get; set; }
        public int TermId { get; set; }
        public string ElementType { get; set; }
        public int MappingId { get; set; }
        public string Description { get; set; }
    }
}
