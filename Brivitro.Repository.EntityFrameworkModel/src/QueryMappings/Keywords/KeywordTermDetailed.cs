/*
 * Keyword row that adds a plain-text description and the database id and title to KeywordTerm.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords
{
    public class KeywordTermDetailed : Common.KeywordTerm
    {
        public string DescriptionPlain { get; set; }
        public string DatabaseTitle { get; set; }
        public int DatabaseId { get; set; }
    }
}
