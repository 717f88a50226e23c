/*
 * Pairs a FeedbackObjectType with its string form, a table name and the shared ObjectType for one
 * object kind.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.ObjectTypesSupport
{
    public interface IFeedbackSupportShared
    {
        FeedbackObjectType FeedbackObjectType { get; }
        string FeedbackStringObjectType { get; }
        string TableName { get; }
        SharedObjectTypeEnum.ObjectType ObjectType { get; }
    }
}
