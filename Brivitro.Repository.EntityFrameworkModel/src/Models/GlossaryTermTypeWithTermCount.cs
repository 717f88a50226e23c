/*
 * A query result pairing one glossary term type with TermCount, the number of terms of that type.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class GlossaryTermTypeWithTermCount
    {
        public GlossaryTermTypes GlossaryTermType { get; set; }
        public int TermCount { get; set; }
    }
}
