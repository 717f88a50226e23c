/*
 * Entity with a term string, its database id and an optional column id.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class SuggestionsGlossaryTermsDetails
    {
        public int? ColumnId { get; set; }
        public string Term { get; set; }
        public int DatabaseId { get; set; }
    }
}
