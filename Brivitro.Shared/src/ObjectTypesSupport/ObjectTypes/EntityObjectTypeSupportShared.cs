/*
 * Describes the entity object kind with fixed values: enum member, plural and singular labels,
 * tree position and web catalog folder. HasDefinition is true. TYPE_STRING also serves as the
 * following and feedback string, and the instance returns itself as its shared support.
 */
using Brivitro.Shared.Enums;

#nullable enable
namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes
{
    public class EntityObjectTypeSupportShared : TableLikeObjectTypeSupportShared, IObjectTypeSupportShared, IFollowingSupportShared, IFeedbackSupportShared
    {
        #region Constants
        private const string TYPE_STRING = "ENTITY";
        private const string MENU_STRING = "Entities";
        private const string ENTITY_SINGLE_STRING = "Entity";
        protected const int ORDER = 270;
        #endregion
        #region Variables

        #endregion
        #region Properties
        public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.Entity;
        public override IObjectTypeSupportShared SharedObjectTypeSupport => this;
        public override string TypeString => TYPE_STRING;
        public override string MenuString => MENU_STRING;
        /// <summary>
        /// Supplies the singular label "Entity" alongside the plural MenuString "Entities".
        /// </summary>
        public override string SingleString => ENTITY_SINGLE_STRING;
        public override bool HasDefinition => true;
        public FollowingObjectTypeEnum.FollowingObjectType FollowingObjectType => FollowingObjectTypeEnum.FollowingObjectType.Entity;
        public string FollowingStringType => TYPE_STRING;
        public FeedbackObjectType FeedbackObjectType => FeedbackObjectType.Entity;

        public string FeedbackStringObjectType => TYPE_STRING;

        /// <summary>
        /// Returns ORDER, 270.
        /// </summary>
        public override int? TreeOrderNumber => ORDER;
        public override string WebCatalogFolder => "entities";

        #endregion
        #region Methods

        #endregion
    }
}
