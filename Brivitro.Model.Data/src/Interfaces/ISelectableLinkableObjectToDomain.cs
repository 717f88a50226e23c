/*
 * Carries the same selection and state flags as the linkable contract. It identifies the target by
 * object type, object id and an optional object link id instead.
 */
namespace Brivitro.Model.Data.Interfaces
{
    public interface ISelectableLinkableObjectToDomain : ISelectable
    {
        bool IsInitialized { get; set; }
        bool IsModified { get; set; }
        bool IsDataChanged { get; }
        bool IsOutsideFilter { get; set; }

        string Info { get; set; }
        string ObjectType { get; }
        int ObjectId { get; }
        int? ObjectLinkId { get; }
    }
}
