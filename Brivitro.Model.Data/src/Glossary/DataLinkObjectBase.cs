/*
 * Carries the fields needed to insert a new term-to-object or term-to-element mapping.
 */
using Brivitro.Model.Data.Glossary.Interfaces;

namespace Brivitro.Model.Data.Glossary
{
    public class DataLinkObjectBase : IGlossaryMappingInsertable, ILinkableBase
    {
        public int? TermId { get; set; }
        public string ObjectType { get; set; }
        public int ObjectId { get; set; }
        public int? ElementId { get; set; }

        public string ElementType { get; set; }

        public DataLinkObjectBase()
        {
        }

        /// <summary>
        /// The term id is required here but is stored in the nullable TermId.
        /// </summary>
        public DataLinkObjectBase(int termId, string objectType, int objectId, int? elementId, string elementType)
        {
            this.TermId = termId;
            this.ObjectType = objectType;
            this.ObjectId = objectId;
            this.ElementId = elementId;
            this.ElementType = elementType;
        }
    }
}
