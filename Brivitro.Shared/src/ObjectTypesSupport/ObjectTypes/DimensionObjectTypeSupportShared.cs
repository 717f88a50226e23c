/*
 * Describes the dimension object kind with fixed values: enum member, labels, tree position and
 * web catalog folder. HasDefinition is false. TYPE_STRING also serves as the following and
 * feedback string, and the instance returns itself as its shared support.
 */
using Brivitro.Shared.Enums;

#nullable enable
namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes
{
    public class DimensionObjectTypeSupportShared : TableLikeObjectTypeSupportShared, IObjectTypeSupportShared, IFollowingSupportShared, IFeedbackSupportShared
    {
        #region Constants
        private const string TYPE_STRING = "DIMENSION";
        private const string MENU_STRING = "Dimensions";
        /// <summary>
        /// At 9 this is the smallest ORDER value among the types shown here.
        /// </summary>
        protected const int ORDER = 9;
        #endregion
        #region Variables

        #endregion
        #region Properties
        public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.Dimension;
        public override IObjectTypeSupportShared SharedObjectTypeSupport => this;
        public override string TypeString => TYPE_STRING;
        public override string MenuString => MENU_STRING;
        public override bool HasDefinition => false;
        public FollowingObjectTypeEnum.FollowingObjectType FollowingObjectType => FollowingObjectTypeEnum.FollowingObjectType.Dimension;
        public string FollowingStringType => TYPE_STRING;
        public FeedbackObjectType FeedbackObjectType => FeedbackObjectType.Dimension;

        public string FeedbackStringObjectType => TYPE_STRING;

        /// <summary>
        /// Returns the literal 9, equal to ORDER; the two must be kept in step by hand.
        /// </summary>
        public override int? TreeOrderNumber => 9;
        public override string WebCatalogFolder => "dimensions";
        #endregion
        #region Methods

        #endregion
    }
}
