/*
 * Describes the domain object kind: the table and key column it maps to, its labels and the object
 * type groups it belongs to. Domains are marked as linkable containers with titles, description
 * search and workflow. Its table name and labels are public constants, so other code can read them
 * without an instance, while the key field stays private and is exposed through KeyFieldName.
 */
using Brivitro.Shared.Enums;
using System.Collections.Generic;

#nullable enable
namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes
{
    public class DomainObjectTypeSupportShared : BaseObjectTypeSupportShared, IObjectTypeSupportShared, IFollowingSupportShared, IFeedbackSupportShared
    {
        #region Constants
        private const string DOMAIN_TABLE_KEY_FIELD = "domain_id";
        /// <summary>
        /// Public so other code can use the table name, type string and menu label without creating
        /// this class.
        /// </summary>
        public const string DOMAIN_TYPE_TABLE_NAME = "domains";
        public const string DOMAIN_TYPE_STRING = "DOMAIN";
        public const string DOMAIN_MENU_STRING = "Domains";
        #endregion
        #region Variables

        #endregion
        #region Properties
        public override string TableName => DOMAIN_TYPE_TABLE_NAME;

        public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.Domain;
        public override IObjectTypeSupportShared SharedObjectTypeSupport => this;
        /// <summary>
        /// Builds a new list on every read that holds BusinessDomain and DataDomain, so this kind
        /// falls into both groups; changes a caller makes to the list are not kept.
        /// </summary>
        public override IList<SharedObjectTypeGroupEnum.ObjectTypeGroup> ObjectTypeGroups => new List<SharedObjectTypeGroupEnum.ObjectTypeGroup>() { SharedObjectTypeGroupEnum.ObjectTypeGroup.BusinessDomain, SharedObjectTypeGroupEnum.ObjectTypeGroup.DataDomain };
        public override string TypeString => DOMAIN_TYPE_STRING;
        public override string MenuString => DOMAIN_MENU_STRING;
        public override string KeyFieldName => DOMAIN_TABLE_KEY_FIELD;
        public override bool HasDescriptionSearch => true;
        public override bool HasTitle => true;
        public string FollowingStringType => DOMAIN_TYPE_STRING;
        public FollowingObjectTypeEnum.FollowingObjectType FollowingObjectType => FollowingObjectTypeEnum.FollowingObjectType.Domain;

        public FeedbackObjectType FeedbackObjectType => FeedbackObjectType.Domain;

        public string FeedbackStringObjectType => DOMAIN_TYPE_STRING;

        /// <summary>
        /// Both container flags are true, so domains count as containers and as linkable
        /// containers.
        /// </summary>
        public override bool IsContainer => true;

        public override bool IsLinkableContainer => true;
        public override bool HasWorkflow => true;
        #endregion
        #region Methods

        #endregion
    }
}
