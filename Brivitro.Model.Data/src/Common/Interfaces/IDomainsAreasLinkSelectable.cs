using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.Common.Interfaces
{
    /// <summary>
    /// Selectable domain or area row whose selection state is compared with an existing link.
    /// </summary>
    public interface IDomainsAreasLinkSelectable
    {
        string Title { get; }
        bool IsSelected { get; set; }
        /// <summary>
        /// Selected with no link means add; unselected with a link means remove; otherwise nothing
        /// changes (net48 has no default interface members: the implementer computes them).
        /// </summary>
        bool IsForRemoving { get; }
        bool IsForAdding { get; }
        SharedObjectTypeEnum.ObjectType ObjectType { get; }
        int Id { get; set; }
        int? LinkId { get; }
    }
}
