/*
 * Tree row for a container that adds ordinal position, nullable icon id, list name and grouping to
 * the fields of TreeQueryModel.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings
{
    public class ContainerTreeQueryModel : TreeQueryModel
    {
        public int OrdinalPosition { get; set; }
        public int? IconId { get; set; }
        public string ListName { get; set; }
        public string GroupBy { get; set; }
    }
}
