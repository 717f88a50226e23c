/*
 * Describes the glossary object kind. Glossaries map to the databases table keyed by database_id,
 * so glossaries are looked up through the databases table. The class lists one database class and
 * one object type group, and marks glossaries as database-backed, notifiable, containers and
 * domain-linkable. Static accessors expose the type string and singular label without an instance.
 */
using Brivitro.Shared.Enums;
using System.Collections.Generic;

#nullable enable
namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes
{
    public class GlossaryObjectTypeSupportShared : BaseObjectTypeSupportShared, IObjectTypeSupportShared, IFollowingSupportShared, IFeedbackSupportShared
    {
        #region Constants
        private const string GLOSSARY_TYPE_STRING = "GLOSSARY";
        private const string GLOSSARY_MENU_STRING = "Glossaries";
        private const string GLOSSARY_FOLLOWING_STRING = "GLOSSARY";
        private const string GLOSSARY_SINGLE_STRING = "Glossary";
        /// <summary>
        /// Glossaries reuse the databases table and its database_id key rather than a table of
        /// their own.
        /// </summary>
        private const string GLOSSARY_TABLE_KEY_FIELD = "database_id";
        private const string GLOSSARY_TYPE_TABLE_NAME = "databases";
        #endregion
        #region Variables

        #endregion
        #region Properties
        /// <summary>
        /// Static, so other code can get the glossary type string and singular label without
        /// creating this class.
        /// </summary>
        public static string GlossaryTypeString => GLOSSARY_TYPE_STRING;
        public static string GlossarySingleString => GLOSSARY_SINGLE_STRING;

        public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.Glossary;
        public override IObjectTypeSupportShared SharedObjectTypeSupport => this;
        /// <summary>
        /// A new single-element list with Term is built on each read; changes to it are not kept.
        /// </summary>
        public override IList<SharedObjectTypeGroupEnum.ObjectTypeGroup> ObjectTypeGroups => new List<SharedObjectTypeGroupEnum.ObjectTypeGroup>() { SharedObjectTypeGroupEnum.ObjectTypeGroup.Term };
        public override string TableName => GLOSSARY_TYPE_TABLE_NAME;
        public override string KeyFieldName => GLOSSARY_TABLE_KEY_FIELD;
        public override string MenuString => GLOSSARY_MENU_STRING;
        public override string TypeString => GLOSSARY_TYPE_STRING;
        public override string StringForFollowing => GLOSSARY_FOLLOWING_STRING;
        public override string SingleString => GLOSSARY_SINGLE_STRING;
        /// <summary>
        /// Nullable override set to true, stating that glossaries come from the database.
        /// </summary>
        public override bool? IsFromDatabase => true;
        public override bool HasDescriptionSearch => true;
        public override bool HasName => true;
        public override bool HasTitle => true;
        public FollowingObjectTypeEnum.FollowingObjectType FollowingObjectType => FollowingObjectTypeEnum.FollowingObjectType.Glossary;
        public string FollowingStringType => GLOSSARY_TYPE_STRING;

        public FeedbackObjectType FeedbackObjectType => FeedbackObjectType.Glossary;

        public string FeedbackStringObjectType => GLOSSARY_TYPE_STRING;
        /// <summary>
        /// Each read returns a new list holding only the Glossary database class.
        /// </summary>
        public override List<SharedDatabaseClassEnum.DatabaseClass> DatabaseClasses => new List<SharedDatabaseClassEnum.DatabaseClass>()
        {
            SharedDatabaseClassEnum.DatabaseClass.Glossary,
        };

        public override bool CanBeNotified => true;
        public override string WebCatalogFolder => "glossaries";

        public override bool IsContainer => true;

        /// <summary>
        /// Nullable override set to true, so glossaries can be linked to domains.
        /// </summary>
        public override bool? IsDomainLinkable => true;

        #endregion
    }
}
