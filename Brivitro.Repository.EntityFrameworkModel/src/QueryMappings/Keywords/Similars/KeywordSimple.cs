/*
 * Query row holding one keyword with its count.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords.Similars
{
    public class KeywordSimple
    {
        public int Count { get; set; }
        public string Keyword { get; set; }
    }
}
