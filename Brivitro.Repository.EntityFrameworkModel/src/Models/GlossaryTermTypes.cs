/*
 * A category of glossary terms with a Code, a display Title and a ListName, an optional IconId and
 * Sort for ordering; terms of this type are listed in GlossaryTerms, which starts empty.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class GlossaryTermTypes
    {
        public string Code { get; set; }
        public string ListName { get; set; }
        public int TermTypeId { get; set; }
        public string Title { get; set; }
        public int? IconId { get; set; }
        public virtual ICollection<GlossaryTerms> GlossaryTerms { get; set; } = new List<GlossaryTerms>();
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public int Sort { get; set; }
    }
}
