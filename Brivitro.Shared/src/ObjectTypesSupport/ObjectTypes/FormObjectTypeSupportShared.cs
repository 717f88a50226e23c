/*
 * Describes the form object kind with fixed values: enum member, labels, tree position and web
 * catalog folder. HasDefinition is true. TYPE_STRING doubles as the following and feedback string,
 * and the instance returns itself as its shared support.
 */
using Brivitro.Shared.Enums;

#nullable enable
namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes
{
    public class FormObjectTypeSupportShared : TableLikeObjectTypeSupportShared, IObjectTypeSupportShared, IFollowingSupportShared, IFeedbackSupportShared
    {
        #region Constants
        private const string TYPE_STRING = "FORM";
        /// <summary>
        /// The menu label "Application Forms" differs from the type string "FORM", so menus and
        /// stored type strings are edited separately.
        /// </summary>
        private const string MENU_STRING = "Application Forms";
        protected const int ORDER = 251;
        #endregion
        #region Variables

        #endregion
        #region Properties
        public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.Form;
        public override IObjectTypeSupportShared SharedObjectTypeSupport => this;
        public override string TypeString => TYPE_STRING;
        public override string MenuString => MENU_STRING;
        public override bool HasDefinition => true;
        public FollowingObjectTypeEnum.FollowingObjectType FollowingObjectType => FollowingObjectTypeEnum.FollowingObjectType.Form;
        public string FollowingStringType => TYPE_STRING;
        public FeedbackObjectType FeedbackObjectType => FeedbackObjectType.Form;

        public string FeedbackStringObjectType => TYPE_STRING;

        /// <summary>
        /// Returns ORDER, 251.
        /// </summary>
        public override int? TreeOrderNumber => ORDER;
        public override string WebCatalogFolder => "forms";
        #endregion
        #region Methods
        #endregion
    }
}
