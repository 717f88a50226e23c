/*
 * Describes views to shared code as a table-like type, using the VIEW string for type, following
 * and feedback. It marks views as core and parsable objects placed fourth in the tree order.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes {
    public class ViewObjectTypeSupportShared : TableLikeObjectTypeSupportShared, IObjectTypeSupportShared, IFollowingSupportShared, IFeedbackSupportShared {
        private const string VIEW_TYPE_STRING = "VIEW";
        private const string VIEW_MENU_STRING = "Views";

        /// <summary>
        /// Protected rather than private, so a subclass can reuse the same tree position.
        /// </summary>
        protected const int ORDER = 4;

        public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.View;

        public override IObjectTypeSupportShared SharedObjectTypeSupport => this;

        public override string TypeString => VIEW_TYPE_STRING;
        public override string MenuString => VIEW_MENU_STRING;

        public FollowingObjectTypeEnum.FollowingObjectType FollowingObjectType
            => FollowingObjectTypeEnum.FollowingObjectType.View;

        public string FollowingStringType => VIEW_TYPE_STRING;

        public FeedbackObjectType FeedbackObjectType => FeedbackObjectType.View;

        public string FeedbackStringObjectType => VIEW_TYPE_STRING;

        public override int? TreeOrderNumber => ORDER;

        public override bool IsCoreObject => true;

        /// <summary>
        /// A literal rather than a constant, giving the folder name used for views in the web
        /// catalog.
        /// </summary>
        public override string WebCatalogFolder => "views";

        public override bool IsParsable => true;
    }
}
