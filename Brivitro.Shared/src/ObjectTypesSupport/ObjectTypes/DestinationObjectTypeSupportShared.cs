/*
 * Describes the destination object kind with fixed values: enum member, labels, tree position and
 * web catalog folder. HasDefinition is true, and TYPE_STRING is reused as the following and
 * feedback string, so one constant names the type everywhere. The instance returns itself as its
 * shared support.
 */
using Brivitro.Shared.Enums;

#nullable enable
namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes
{
    public class DestinationObjectTypeSupportShared : TableLikeObjectTypeSupportShared, IObjectTypeSupportShared, IFollowingSupportShared, IFeedbackSupportShared
    {
        #region Constants
        private const string TYPE_STRING = "DESTINATION";
        private const string MENU_STRING = "Destinations";
        protected const int ORDER = 321;
        #endregion
        #region Variables

        #endregion
        #region Properties
        public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.Destination;
        public override IObjectTypeSupportShared SharedObjectTypeSupport => this;
        public override string TypeString => TYPE_STRING;
        public override string MenuString => MENU_STRING;
        /// <summary>
        /// True here, unlike data types and dimensions, which return false.
        /// </summary>
        public override bool HasDefinition => true;
        public FollowingObjectTypeEnum.FollowingObjectType FollowingObjectType => FollowingObjectTypeEnum.FollowingObjectType.Destination;
        public string FollowingStringType => TYPE_STRING;
        public FeedbackObjectType FeedbackObjectType => FeedbackObjectType.Destination;

        public string FeedbackStringObjectType => TYPE_STRING;

        /// <summary>
        /// Uses the literal 321, equal to ORDER; editing ORDER alone will not move this type in the
        /// tree.
        /// </summary>
        public override int? TreeOrderNumber => 321;
        public override string WebCatalogFolder => "destinations";
        #endregion
        #region Methods
        #endregion
    }
}
