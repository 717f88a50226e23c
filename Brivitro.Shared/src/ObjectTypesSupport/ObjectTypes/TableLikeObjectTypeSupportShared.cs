/*
 * Abstract base for table-like object types, such as cubes and data change tracking, that fixes
 * what they share: the tables table, the table_id key field, the short code T, the dataset group
 * and the Database class. It turns on most structural traits (triggers, relations, unique keys,
 * dependencies, schema and modules), plus ERD, ignore and notification support, and turns location
 * off. It also introduces HasDataQuality as a new virtual property, false by default, for
 * subclasses to override.
 */
using System.Collections.Generic;
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes
{
    public abstract class TableLikeObjectTypeSupportShared : BaseObjectTypeSupportShared
    {
        #region members

        /// <summary>
        /// Returned by ShortString for every table-like subclass.
        /// </summary>
        private const string TABLE_BASED_TYPE_SHORT = "T";
        private const string TABLE_TABLE_KEY_FIELD = "table_id";

        /// <summary>
        /// Public so other code can name the tables table without an instance.
        /// </summary>
        public const string TABLE_TYPE_TABLE_NAME = "tables";
        #endregion
        public override IList<SharedObjectTypeGroupEnum.ObjectTypeGroup> ObjectTypeGroups
        {
            get
            {
                // Built fresh on each read, holding only the dataset group.
                return new List<SharedObjectTypeGroupEnum.ObjectTypeGroup>() {
                    SharedObjectTypeGroupEnum.ObjectTypeGroup.DataSet,};
            }
        }

        public override string TableName
        {
            get
            {
                return TABLE_TYPE_TABLE_NAME;
            }
        }

        public override string ShortString
        {
            get
            {
                return TABLE_BASED_TYPE_SHORT;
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
                return TABLE_TABLE_KEY_FIELD;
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

        public override List<SharedDatabaseClassEnum.DatabaseClass> DatabaseClasses
        {
            get
            {
                return new List<SharedDatabaseClassEnum.DatabaseClass>() {
                    SharedDatabaseClassEnum.DatabaseClass.Database };
            }
        }

        /// <summary>
        /// Subclasses may turn this off, as the cube type does.
        /// </summary>
        public override bool HasDefinition
        {
            get
            {
                return true;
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

        /// <summary>
        /// Triggers, relations and unique keys are turned on only in this base, not in the
        /// procedure-like or report-like bases.
        /// </summary>
        public override bool HasTriggers
        {
            get
            {
                return true;
            }
        }

        public override bool HasRelations
        {
            get
            {
                return true;
            }
        }

        public override bool HasUniqueKeys
        {
            get
            {
                return true;
            }
        }

        public override bool HasDependencies
        {
            get
            {
                return true;
            }
        }

        public override bool HasSchema
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Explicitly false, so table-like types report no location.
        /// </summary>
        public override bool HasLocation
        {
            get
            {
                return false;
            }
        }

        public override bool HasModules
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

        /// <summary>
        /// Among these types, only this base turns on ERD support.
        /// </summary>
        public override bool CanBeAddedToERD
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

        public override bool HasLinkedSource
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

        /// <summary>
        /// Declared virtual here rather than overriding a base member, so it can be read only
        /// through a reference typed as this class or a subclass; a subclass overrides it to change
        /// the false default.
        /// </summary>
        public virtual bool HasDataQuality => false;
    }
}
