/*
 * Describes visualizations to shared code as a report-like type, using VISUALIZATION for the type,
 * following and feedback strings and placing visualizations at tree order 502.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes {
    public class VisualizationObjectTypeSupportShared : ReportLikeObjectTypeSupportShared, IObjectTypeSupportShared, IFollowingSupportShared, IFeedbackSupportShared {
        private const string TYPE_STRING = "VISUALIZATION";
        private const string MENU_STRING = "Visualizations";

        /// <summary>
        /// Protected, so derived types can share the same tree position.
        /// </summary>
        protected const int ORDER = 502;

        public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.Visualization;

        public override IObjectTypeSupportShared SharedObjectTypeSupport => this;

        public override string TypeString => TYPE_STRING;
        public override string MenuString => MENU_STRING;

        /// <summary>
        /// This base override and the FollowingStringType property below both return TYPE_STRING,
        /// so the two stay equal only while both read the same constant.
        /// </summary>
        public override string StringForFollowing => TYPE_STRING;
        public FollowingObjectTypeEnum.FollowingObjectType FollowingObjectType
            => FollowingObjectTypeEnum.FollowingObjectType.Visualization;

        public string FollowingStringType => TYPE_STRING;

        public FeedbackObjectType FeedbackObjectType => FeedbackObjectType.Visualization;

        public string FeedbackStringObjectType => TYPE_STRING;

        public override int? TreeOrderNumber => ORDER;

        public override string WebCatalogFolder => "visualizations";
    }
}
