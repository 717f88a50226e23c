/*
 * Maps one glossary term to an object by ObjectType and ObjectId, optionally narrowed to an
 * element through the nullable ElementId with ElementType, and carries a Description of the
 * mapping.
 */
using System;
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class GlossaryMappings : ILink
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
