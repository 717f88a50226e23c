/*
 * Abstract base for report-like object types, such as dashboards, holding the traits they share:
 * the reports table, the report_id key field, the short code R, the report group and the Reporting
 * database class. Subclasses add their own enum value, strings and ordering. It turns definitions
 * off but turns on description search, name, title, linked terms, ignoring, notification and data
 * lineage.
 */
using System.Collections.Generic;
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes
{
    public abstract class ReportLikeObjectTypeSupportShared : BaseObjectTypeSupportShared
    {
        #region members

        /// <summary>
        /// Public, unlike the procedure and table short codes, so other code can read it directly.
        /// </summary>
        public const string REPORT_BASED_TYPE_SHORT = "R";
        public const string REPORT_TABLE_KEY_FIELD = "report_id";
        
        public const string REPORT_TYPE_TABLE_NAME = "reports";
        #endregion
        public override IList<SharedObjectTypeGroupEnum.ObjectTypeGroup> ObjectTypeGroups
        {
            get
            {
                // New list per read with only the report group.
                return new List<SharedObjectTypeGroupEnum.ObjectTypeGroup>() {
                    SharedObjectTypeGroupEnum.ObjectTypeGroup.Report,};
            }
        }
        public override string TableName
        {
            get
            {
                return REPORT_TYPE_TABLE_NAME;
            }
        }

        public override string ShortString
        {
            get
            {
                return REPORT_BASED_TYPE_SHORT;
            }
        }

        public override bool? IsFromDatabase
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
                return REPORT_TABLE_KEY_FIELD;
            }
        }

        public override bool? IsTermLinkable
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

        public override bool? IsRegularObject
        {
            get
            {
                return true;
            }
        }

        public override bool? IsVisibleInTree
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Reporting rather than Database, which separates these types from table-like and
        /// procedure-like types in the database class list.
        /// </summary>
        public override List<SharedDatabaseClassEnum.DatabaseClass> DatabaseClasses
        {
            get
            {
                return new List<SharedDatabaseClassEnum.DatabaseClass>() {
                    SharedDatabaseClassEnum.DatabaseClass.Reporting };
            }
        }

        /// <summary>
        /// Explicitly false; a subclass that needs definitions must override it again.
        /// </summary>
        public override bool HasDefinition
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Description search is on here, as in the table-like base, but the procedure-like base
        /// does not override it.
        /// </summary>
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

        public override bool HasLinkedTerms
        {
            get
            {
                return true;
            }
        }

        public override bool CanBeAddedToIgnored
        {
            get
            {
                return true;
            }
        }

        public override bool CanBeNotified
        {
            get
            {
                return true;
            }
        }

        public override bool HasDataLineage
        {
            get
            {
                return true;
            }
        }
    }
}
