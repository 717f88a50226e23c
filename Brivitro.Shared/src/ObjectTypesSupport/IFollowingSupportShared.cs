/*
 * Has the same shape as IFeedbackSupportShared for following: a FollowingObjectType, its string
 * form, the shared ObjectType and a table name.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.ObjectTypesSupport
{
    public interface IFollowingSupportShared
    {
        FollowingObjectTypeEnum.FollowingObjectType FollowingObjectType { get; }
        SharedObjectTypeEnum.ObjectType ObjectType { get; }
        string FollowingStringType { get; }
        string TableName { get; }
    }
}
