/*
 * A directed link between two glossary terms: SourceTermId and DestinationTermId with their
 * navigations, and TypeId choosing a GlossaryTermRelationshipTypes row whose Title and
 * TitleReverse label each direction.
 */
using System;
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class GlossaryTermRelationships : IBaseDescription
    {
        public int RelationshipId { get; set; }
        public int DestinationTermId { get; set; }
        public int SourceTermId { get; set; }
        public int TypeId { get; set; }
        public GlossaryTermRelationshipTypes Type { get; set; }
        public string Description { get; set; }
        public GlossaryTerms DestinationTerm { get; set; }
        public GlossaryTerms SourceTerm { get; set; }
    }
}
