/*
 * Describes a menu entry by id, object type and display names, with a settable title and a
 * settable optional workflow status id. MatchesSearch tests the entry against a search string.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.Interfaces
{
    public interface IBaseMenuObject
    {
        int Id { get; }
        SharedObjectTypeEnum.ObjectType ObjectTypeEnum { get; }
        string Title { get; set; }
        bool MatchesSearch(string searchString);
        string DisplayName { get; }
        string ParentName { get; }
        int? WorkflowStatusId { get; set; }
    }
}
