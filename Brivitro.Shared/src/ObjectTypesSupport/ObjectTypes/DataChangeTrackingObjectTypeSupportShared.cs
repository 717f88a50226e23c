/*
 * Describes the data change tracking object type on top of the table-like base, so it shares the
 * tables table, the table key field and the dataset group. It sets its own strings, a tree order
 * of 322, a web catalog folder and the parsable flag. Following and feedback are implemented with
 * one type code string. It reports itself as not a core object.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes
{
    public class DataChangeTrackingObjectTypeSupportShared : TableLikeObjectTypeSupportShared, IObjectTypeSupportShared, IFollowingSupportShared, IFeedbackSupportShared
    {
        #region members

        private const string TYPE_STRING = "DATA_CHANGE_TRACKING";
        private const string MENU_STRING = "Data Change Trackings";
        /// <summary>
        /// Read only by WebCatalogFolder; unlike the cube type, this folder name is kept in a
        /// constant.
        /// </summary>
        private const string WEB_CATALOG_FOLDER = "data-change-tracking";

        /// <summary>
        /// Hides any inherited ORDER; only TreeOrderNumber in this class reads 322.
        /// </summary>
        protected new const int ORDER = 322;

        #endregion

        public override SharedObjectTypeEnum.ObjectType ObjectType
        {
            get
            {
                return SharedObjectTypeEnum.ObjectType.DataChangeTracking;
            }
        }

        public override IObjectTypeSupportShared SharedObjectTypeSupport
        {
            get
            {
                return this;
            }
        }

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

        public override string SingleString
        {
            get
            {
                return MENU_STRING;
            }
        }

        #region IFollowingSupport

        public FollowingObjectTypeEnum.FollowingObjectType FollowingObjectType
        {
            get
            {
                return FollowingObjectTypeEnum.FollowingObjectType.DataChangeTracking;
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
            get { return FeedbackObjectType.DataChangeTracking; }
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
        /// Set to false explicitly rather than left to the base value.
        /// </summary>
        public override bool IsCoreObject
        {
            get
            {
                return false;
            }
        }

        public override string WebCatalogFolder
        {
            get
            {
                return WEB_CATALOG_FOLDER;
            }
        }

        /// <summary>
        /// The table-like base does not override IsParsable, so this value belongs to this type
        /// alone.
        /// </summary>
        public override bool IsParsable { get => true; }
    }
}
