/*
 * Combines glossary mapping insertion, linkable identity and selection. It adds settable
 * initialized, modified and outside-filter flags, a read-only data-changed flag and settable info
 * text.
 */
using Brivitro.Model.Data.Glossary.Interfaces;

namespace Brivitro.Model.Data.Interfaces
{
    public interface ISelectableLinkableObject : IGlossaryMappingInsertable, ILinkableBase, ISelectable
    {
        bool IsInitialized { get; set; }
        bool IsModified { get; set; }
        bool IsDataChanged { get; }
        bool IsOutsideFilter { get; set; }

        string Info { get; set; }
    }
}
