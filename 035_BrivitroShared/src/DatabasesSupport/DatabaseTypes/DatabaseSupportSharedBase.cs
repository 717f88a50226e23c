using Brivitro.Shared.DatabasesSupport.ConnectionStrings.Interfaces;
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    /// <summary>
    /// Base for the per-source descriptors, holding the two flags most sources share; types
    /// override them only when they differ.
    /// </summary>
    public class DatabaseSupportSharedBase
    {
        /// <summary>
        /// Off by default.
        /// </summary>
        public virtual bool HasImportUsingCustomFields { get => false; }
        /// <summary>
        /// On by default.
        /// </summary>
        public virtual bool CanCreateImportCommand => true;
    }
}
