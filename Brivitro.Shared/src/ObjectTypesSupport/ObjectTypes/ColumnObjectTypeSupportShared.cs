/*
 * Describes the column object type to shared code by overriding base properties with fixed values
 * and by implementing the following and feedback interfaces. One private type code constant feeds
 * the type, following and feedback strings, and one public table-name constant feeds both
 * TableName and WebCatalogFolder, so changing either constant changes every property that reads
 * it. Columns are placed in two type groups, column and report field.
 */
using System.Collections.Generic;
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes
{
    public class ColumnObjectTypeSupportShared : BaseObjectTypeSupportShared, IObjectTypeSupportShared, IFollowingSupportShared, IFeedbackSupportShared
    {
        #region members

        /// <summary>
        /// Shared by TypeString, FollowingStringType and FeedbackStringObjectType, so the three
        /// always return the same value.
        /// </summary>
        private const string COLUMN_TYPE_STRING = "COLUMN";
        private const string COLUMN_MENU_STRING = "Columns";

        /// <summary>
        /// Public so other code can name the columns table without an instance; it is also used as
        /// the web catalog folder.
        /// </summary>
        public const string COLUMN_TYPE_TABLE_NAME = "columns";
        #endregion

        public override SharedObjectTypeEnum.ObjectType ObjectType
        {
            get
            {
                return SharedObjectTypeEnum.ObjectType.Column;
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
                // Builds a new list on each read, so a caller that adds or removes entries does
                // not change what later callers get.
                return new List<SharedObjectTypeGroupEnum.ObjectTypeGroup>() { 
                    SharedObjectTypeGroupEnum.ObjectTypeGroup.Column, 
                    SharedObjectTypeGroupEnum.ObjectTypeGroup.ReportField }; 
            }
        }

        public override string TableName
        {
            get
            {
                return COLUMN_TYPE_TABLE_NAME;
            }
        }

        public override string TypeString
        {
            get
            {
                return COLUMN_TYPE_STRING;
            }
        }

        public override string MenuString
        {
            get
            {
                return COLUMN_MENU_STRING;
            }
        }

        public override bool HasTitle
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

        /// <summary>
        /// The bool? signature allows null, but columns always answer true.
        /// </summary>
        public override bool? IsTermLinkable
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
                return FollowingObjectTypeEnum.FollowingObjectType.Column;
            }
        }

        /// <summary>
        /// Same code string as TypeString, so following records and type records use one value for
        /// columns.
        /// </summary>
        public string FollowingStringType
        {
            get
            {
                return COLUMN_TYPE_STRING;
            }
        }
        #endregion

        #region IFeedbackSupport

        public FeedbackObjectType FeedbackObjectType
        {
            get { return FeedbackObjectType.Column; }
        }

        public string FeedbackStringObjectType
        {
            get { return COLUMN_TYPE_STRING; }
        }

        #endregion


        public override bool CanBeNotified
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Reuses the table name constant, so the web catalog folder and the table name stay
        /// identical.
        /// </summary>
        public override string WebCatalogFolder
        {
            get
            {
                return COLUMN_TYPE_TABLE_NAME;
            }
        }
    }
}
