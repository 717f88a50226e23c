using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.Common.Objects
{
    /// <summary>
    /// Selection state for a domain or area; IsForAdding and IsForRemoving follow IsSelected as it
    /// changes.
    /// </summary>
    public sealed class DomainsAreasLinkSelectable: IDomainsAreasLinkSelectable
    {
        public string Title { get; init; }
        public bool IsSelected { get; set; }
        public SharedObjectTypeEnum.ObjectType ObjectType { get; init; }
        public int Id { get; set; }
        public int? LinkId { get; init; }
        public bool IsForRemoving => !IsSelected && LinkId.HasValue;
        public bool IsForAdding => IsSelected && !LinkId.HasValue;
    }
}
