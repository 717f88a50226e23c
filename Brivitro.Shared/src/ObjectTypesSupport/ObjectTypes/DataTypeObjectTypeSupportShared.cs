/*
 * Describes the data type object kind with fixed values: its enum member, type and menu labels,
 * tree position and web catalog folder. Every member is a constant or a constant-returning
 * property, so this class keeps no state of its own. The interface properties let the same
 * instance answer following and feedback lookups as well as general type lookups.
 */
using Brivitro.Shared.Enums;

#nullable enable
namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes
{
    public class DataTypeObjectTypeSupportShared : TableLikeObjectTypeSupportShared, IObjectTypeSupportShared, IFollowingSupportShared, IFeedbackSupportShared
    {
        #region Constants
        private const string TYPE_STRING = "DATA_TYPE";
        private const string MENU_STRING = "Data Types";
        /// <summary>
        /// Protected so subclasses can reuse it; TreeOrderNumber returns it, giving this type the
        /// position value 56.
        /// </summary>
        protected const int ORDER = 56;
        #endregion
        #region Variables

        #endregion
        #region Properties
        public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.DataType;
        public override IObjectTypeSupportShared SharedObjectTypeSupport => this;
        public override string TypeString => TYPE_STRING;
        public override string MenuString => MENU_STRING;
        public override bool HasDefinition => false;
        public FollowingObjectTypeEnum.FollowingObjectType FollowingObjectType => FollowingObjectTypeEnum.FollowingObjectType.DataType;
        /// <summary>
        /// TYPE_STRING is reused as the following and feedback string, so changing it renames the
        /// type in all three roles at once.
        /// </summary>
        public string FollowingStringType => TYPE_STRING;
        public FeedbackObjectType FeedbackObjectType => FeedbackObjectType.DataType;

        public string FeedbackStringObjectType => TYPE_STRING;

        public override int? TreeOrderNumber => ORDER;
        public override string WebCatalogFolder => "data-types";
        #endregion
        #region Methods
        #endregion
    }
}
