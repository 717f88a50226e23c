/*
 * Describes the dashboard object type on top of the report-like base, which gives it the reports
 * table, the report key field, the short code and the report group. It adds the dashboard strings,
 * a tree order of 400, a web catalog folder and the core-object flag. Following and feedback are
 * implemented with the single DASHBOARD code string.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes
{
    public class DashboardObjectTypeSupportShared : ReportLikeObjectTypeSupportShared, IObjectTypeSupportShared, IFollowingSupportShared, IFeedbackSupportShared
    {
        #region members

        private const string TYPE_STRING = "DASHBOARD";
        private const string MENU_STRING = "Dashboards";

        /// <summary>
        /// Hides any inherited ORDER; the TreeOrderNumber override below is what makes 400 visible
        /// to callers.
        /// </summary>
        protected new const int ORDER = 400;
        
        #endregion

        public override SharedObjectTypeEnum.ObjectType ObjectType { get { return SharedObjectTypeEnum.ObjectType.Dashboard; } }
        public override IObjectTypeSupportShared SharedObjectTypeSupport { get { return this; } }

        public override string TypeString
        {
            get
            {
                return TYPE_STRING;
            }
        }

        public override string MenuString
        {
            get
            {
                return MENU_STRING;
            }
        }

        #region IFollowingSupport

        /// <summary>
        /// The base override and the interface's FollowingStringType both return TYPE_STRING, so
        /// the two stay equal.
        /// </summary>
        public override string StringForFollowing
        {
            get { return TYPE_STRING; }
        }

        public FollowingObjectTypeEnum.FollowingObjectType FollowingObjectType
        {
            get
            {
                return FollowingObjectTypeEnum.FollowingObjectType.Dashboard;
            }
        }

        public string FollowingStringType
        {
            get
            {
                return TYPE_STRING;
            }
        }
        #endregion

        #region IFeedbackSupport

        public FeedbackObjectType FeedbackObjectType
        {
            get { return FeedbackObjectType.Dashboard; }
        }

        public string FeedbackStringObjectType
        {
            get { return TYPE_STRING; }
        }

        #endregion

        public override int? TreeOrderNumber
        {
            get
            {
                return ORDER;
            }
        }

        /// <summary>
        /// Marks dashboards as core objects; the report-like base does not set this.
        /// </summary>
        public override bool IsCoreObject
        {
            get
            {
                return true;
            }
        }

        public override string WebCatalogFolder
        {
            get
            {
                return "dashboards";
            }
        }
    }
}
