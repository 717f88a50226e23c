/*
 * A kind of relation between glossary terms with a label for each direction: Title and Sort apply
 * from source to destination, TitleReverse and SortReverse the other way. IsSymmetrical marks
 * types whose two directions mean the same thing.
 */
using System;
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class GlossaryTermRelationshipTypes : IMetadata
    {
        public int TypeId { get; set; }
        public bool IsSymmetrical { get; set; }
        public string TitleReverse { get; set; }
        public string Title { get; set; }
        public int SortReverse { get; set; }
        public int Sort { get; set; }
        public string Code { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string CreatedBy { get; set; }
        public string ModifiedBy { get; set; }
    }
}
