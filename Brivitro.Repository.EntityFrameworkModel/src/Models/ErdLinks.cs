/*
 * Draws one table relation on one area diagram: RelationId picks the relation, AreaId the diagram,
 * and LinkStyle with the label, join condition and hidden flags set how it is shown.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class ErdLinks
    {
        public TablesRelations Relation { get; set; }
        public int RelationId { get; set; }
        public int LinkId { get; set; }
        public int AreaId { get; set; }
        public string LinkStyle { get; set; }
        public bool ShowLabel { get; set; }
        public bool ShowJoinCondition { get; set; }
        public bool Hidden { get; set; }
    }
}
