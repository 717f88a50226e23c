/*
 * Describes the dataset object kind with fixed values: enum member, labels, database classes, tree
 * position and web catalog folder. It answers general, following and feedback lookups from one
 * instance, because SharedObjectTypeSupport returns the instance itself. Unlike most sibling types
 * it marks itself as notifiable and as a core object.
 */
using Brivitro.Shared.Enums;
using System.Collections.Generic;

#nullable enable
namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes
{
    public class DatasetObjectTypeSupportShared : TableLikeObjectTypeSupportShared, IObjectTypeSupportShared, IFollowingSupportShared, IFeedbackSupportShared
    {
        #region Constants
        private const string DATASET_MENU_STRING = "Datasets";
        private const string DATASET_TYPE_STRING = "DATASET";
        /// <summary>
        /// Same text as DATASET_TYPE_STRING but a separate constant, so StringForFollowing can be
        /// changed without touching the type string.
        /// </summary>
        private const string DATASET_FOLLOWING_STRING = "DATASET";
        protected const int ORDER = 300;
        #endregion
        #region Variables

        #endregion
        #region Properties
        public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.Dataset;
        public override IObjectTypeSupportShared SharedObjectTypeSupport => this;
        public override string TypeString => DATASET_TYPE_STRING;
        public override string MenuString => DATASET_MENU_STRING;
        public override string StringForFollowing => DATASET_FOLLOWING_STRING;
        /// <summary>
        /// The expression body builds a new two-element list on every read, so a caller that adds
        /// to or removes from it changes only its own copy.
        /// </summary>
        public override List<SharedDatabaseClassEnum.DatabaseClass> DatabaseClasses => new List<SharedDatabaseClassEnum.DatabaseClass>()
        {
            SharedDatabaseClassEnum.DatabaseClass.Reporting,
            SharedDatabaseClassEnum.DatabaseClass.Database,
        };
        public FollowingObjectTypeEnum.FollowingObjectType FollowingObjectType => FollowingObjectTypeEnum.FollowingObjectType.Dataset;
        public string FollowingStringType => DATASET_TYPE_STRING;
        
        public FeedbackObjectType FeedbackObjectType => FeedbackObjectType.Dataset;

        public string FeedbackStringObjectType => DATASET_TYPE_STRING;

        /// <summary>
        /// True here, so datasets can be notified; the sibling types that do not override it keep
        /// the base value.
        /// </summary>
        public override bool CanBeNotified => true;
        public override int? TreeOrderNumber => ORDER;
        public override bool IsCoreObject => true;
        public override string WebCatalogFolder => "data-sets";
        #endregion
        #region Methods
        #endregion
    }
}
