/*
 * Describes the database object type, which is grouped under data sources, stored in the databases
 * table keyed by database_id, and implements following and feedback. It answers true for being
 * from the database, domain linkable, searchable by description, named, titled, notifiable and a
 * container. Its singular label is Database while menus show Data Sources. One type code constant
 * serves the type, following and feedback strings.
 */
using System.Collections.Generic;
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes
{
    public class DatabaseObjectTypeSupportShared : BaseObjectTypeSupportShared, IObjectTypeSupportShared, IFollowingSupportShared, IFeedbackSupportShared
    {
        #region members

        /// <summary>
        /// Key column name returned by KeyFieldName, paired with the databases table.
        /// </summary>
        private const string DATABASE_TABLE_KEY_FIELD = "database_id";
        private const string DATABASE_TYPE_STRING = "DATABASE";
        private const string DATABASE_SINGLE_STRING = "Database";
        /// <summary>
        /// Differs from the singular label, so menus and single items show different text.
        /// </summary>
        private const string DATABASE_MENU_STRING = "Data Sources";

        /// <summary>
        /// Public so other code can refer to the databases table without an instance.
        /// </summary>
        public const string DATABASE_TYPE_TABLE_NAME = "databases";
        #endregion

        public override SharedObjectTypeEnum.ObjectType ObjectType
        {
            get
            {
                return SharedObjectTypeEnum.ObjectType.Database;
            }
        }

        public override IObjectTypeSupportShared SharedObjectTypeSupport
        {
            get
            {
                return this;
            }
        }

        public override IList<SharedObjectTypeGroupEnum.ObjectTypeGroup> ObjectTypeGroups
        {
            get
            {
                // Built fresh on each read; the list holds just the data source group.
                return new List<SharedObjectTypeGroupEnum.ObjectTypeGroup>() {
                    SharedObjectTypeGroupEnum.ObjectTypeGroup.DataSource, };
            }
        }

        public override string TableName
        {
            get
            {
                return DATABASE_TYPE_TABLE_NAME;
            }
        }

        public override string TypeString
        {
            get
            {
                return DATABASE_TYPE_STRING;
            }
        }

        public override string SingleString
        {
            get
            {
                return DATABASE_SINGLE_STRING;
            }
        }

        public override string MenuString
        {
            get
            {
                return DATABASE_MENU_STRING;
            }
        }

        /// <summary>
        /// Returns true rather than null, even though the signature allows null.
        /// </summary>
        public override bool? IsFromDatabase
        {
            get
            {
                return true;
            }
        }

        public override bool? IsDomainLinkable
        {
            get
            {
                return true;
            }
        }

        public override string KeyFieldName
        {
            get
            {
                return DATABASE_TABLE_KEY_FIELD;
            }
        }

        public override bool HasDescriptionSearch
        {
            get
            {
                return true;
            }
        }

        public override bool HasName
        {
            get
            {
                return true;
            }
        }

        public override bool HasTitle
        {
            get
            {
                return true;
            }
        }

        #region IFollowingSupport

        public FollowingObjectTypeEnum.FollowingObjectType FollowingObjectType
        {
            get
            {
                return FollowingObjectTypeEnum.FollowingObjectType.Database;
            }
        }

        public string FollowingStringType
        {
            get
            {
                return DATABASE_TYPE_STRING;
            }
        }
        #endregion

        #region IFeedbackSupport

        public FeedbackObjectType FeedbackObjectType
        {
            get { return FeedbackObjectType.Database; }
        }

        public string FeedbackStringObjectType
        {
            get { return DATABASE_TYPE_STRING; }
        }

        #endregion

        /// <summary>
        /// New list on each read with only the Database class; the report-like base uses Reporting
        /// instead.
        /// </summary>
        public override List<SharedDatabaseClassEnum.DatabaseClass> DatabaseClasses
        {
            get
            {
                return new List<SharedDatabaseClassEnum.DatabaseClass>() {
                    SharedDatabaseClassEnum.DatabaseClass.Database };
            }
        }

        public override bool CanBeNotified
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Marks the database type as a container.
        /// </summary>
        public override bool IsContainer
        {
            get
            {
                return true;
            }
        }
    }
}
