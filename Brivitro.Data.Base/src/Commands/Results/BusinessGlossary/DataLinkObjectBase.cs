/*
 * Holds one link between a glossary term and a data object, optionally narrowed to one element,
 * together with the term's and its documentation's display details.
 */
using Brivitro.Data.Base.Commands.Results.BusinessGlossary.Interfaces;
using Brivitro.Shared.Enums;

namespace Brivitro.Data.Base.Commands.Results.BusinessGlossary
{
    public class DataLinkObjectBase : ILinkedObject, ILinkDefined
    {
        public int? MappingId { get; set; }
        public string LinkedObjectType { get; set; }
        public int TermDocumentationId { get; set; }
        public string TermDocumentationTitle { get; set; }
        public int? TermId { get; set; }
        public string TermType { get; set; }
        public string TermTitle { get; set; }
        public string TermDescriptionPlain { get; set; }
        public string ObjectType { get; set; }
        public int ObjectId { get; set; }
        public int? ElementId { get; set; }

        public DataLinkObjectBase() { }
        /// <summary>
        /// Fills only the four link keys. MappingId, LinkedObjectType and the term and
        /// documentation details stay null, and TermDocumentationId stays 0, until the caller sets
        /// them. elementId may be null.
        /// </summary>
        public DataLinkObjectBase(int termId, string objectType, int objectId, int? elementId) : this()
        {
            TermId = termId;
            ObjectType = objectType;
            ObjectId = objectId;
            ElementId = elementId;
        }
    }
}
