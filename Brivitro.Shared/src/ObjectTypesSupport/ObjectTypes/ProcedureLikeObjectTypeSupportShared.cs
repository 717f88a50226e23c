/*
 * Abstract base for procedure-like object types that fixes the traits they share: the procedures
 * table, the procedure_id key field, the short code P, the program group and the Database class.
 * Subclasses supply their enum value and strings. Every boolean flag it overrides returns true,
 * including definition, dependencies, modules, schema, linked source and data lineage. Unlike the
 * table-like base, it does not override triggers, relations or unique keys.
 */
using System.Collections.Generic;
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes
{
    public abstract class ProcedureLikeObjectTypeSupportShared : BaseObjectTypeSupportShared
    {
        #region members

        /// <summary>
        /// One-letter code returned by ShortString and shared by every subclass; private, unlike
        /// the public report-like constants.
        /// </summary>
        private const string PROCEDURE_BASED_TYPE_SHORT = "P";
        private const string PROCEDURE_TABLE_KEY_FIELD = "procedure_id";

        /// <summary>
        /// Public so the procedures table name is reachable through the class name without an
        /// instance.
        /// </summary>
        public const string PROCEDURE_TYPE_TABLE_NAME = "procedures";
        #endregion
        public override IList<SharedObjectTypeGroupEnum.ObjectTypeGroup> ObjectTypeGroups
        {
            get
            {
                // New list per read, holding only the program group.
                return new List<SharedObjectTypeGroupEnum.ObjectTypeGroup>() {
                    SharedObjectTypeGroupEnum.ObjectTypeGroup.Program,};
            }
        }

        public override string TableName
        {
            get
            {
                return PROCEDURE_TYPE_TABLE_NAME;
            }
        }

        public override string ShortString
        {
            get
            {
                return PROCEDURE_BASED_TYPE_SHORT;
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
                return PROCEDURE_TABLE_KEY_FIELD;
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
        /// Same Database class as table-like types; report-like types use Reporting.
        /// </summary>
        public override List<SharedDatabaseClassEnum.DatabaseClass> DatabaseClasses
        {
            get
            {
                return new List<SharedDatabaseClassEnum.DatabaseClass>() {
                    SharedDatabaseClassEnum.DatabaseClass.Database };
            }
        }

        /// <summary>
        /// Definitions are on, as with table-like types; the report-like base turns them off.
        /// </summary>
        public override bool HasDefinition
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

        public override bool HasModules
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
        /// Dependencies are on here and in the table-like base, but the report-like base does not
        /// override them.
        /// </summary>
        public override bool HasDependencies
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

        public override bool HasSchema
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

        /// <summary>
        /// Data lineage is on in all three abstract bases in this set.
        /// </summary>
        public override bool HasDataLineage
        {
            get
            {
                return true;
            }
        }
    }
}
