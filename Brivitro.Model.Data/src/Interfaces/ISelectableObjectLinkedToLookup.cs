/*
 * Extends linkable identity with details of a lookup-linked object: names, documentation, database
 * class and type, state flags and info text. IsSelected is declared directly rather than inherited
 * from ISelectable.
 */
using Brivitro.Model.Data.Glossary.Interfaces;

namespace Brivitro.Model.Data.Interfaces
{
    public interface ISelectableObjectLinkedToLookup : ILinkableBase
    {
        public int LinkedObjectId { get; }
        public string LinkedObjectFullName { get; }
        public string LinkedElementName { get; }
        public string FullName { get; }
        public string DocumentationOfLinkedObject { get; }
        public int ObjectDocumentationId { get; }
        public string DatabaseClass { get; }
        public string DatabaseType { get; }

        bool IsInitialized { get; set; }
        bool IsModified { get; set; }
        bool IsDataChanged { get; }
        bool IsOutsideFilter { get; set; }

        string Info { get; set; }
        bool IsSelected { get; set; }
        /// <summary>
        /// Read-only, like LinkedObjectDisplaySubtype, while the state flags above and
        /// LinkWithCurrentValues are settable.
        /// </summary>
        string LinkingErrorInfo { get; }
        public bool LinkWithCurrentValues { get; set; }
        public string LinkedObjectDisplaySubtype { get; }

        /// <summary>
        /// Compares this entry with another of the same contract. What counts as the same object is
        /// left to the implementer.
        /// </summary>
        public bool IsSameObject(ISelectableObjectLinkedToLookup other);
    }
}
