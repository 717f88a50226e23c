/*
 * A column record joined with its documentation and parent object, read from one reader row. The
 * reader initializer fills the documentation and parent fields and then delegates to ColumnObject.
 * Two computed properties turn the inherited ItemType and Source strings into enums on every read.
 */
using System.Data.Common;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.Tables.Columns
{
    public class ColumnWithTableAndDatabaseObject : ColumnObject
    {
        public string DocumentationTitle { get; set; }
        public string DocumentationType { get; set; }
        public string DocumentationClass { get; set; }
        public int DocumentationId { get; set; }
        public string ParentSchema { get; set; }
        public string ParentObjectType { get; set; }
        public string ParentSubtype { get; set; }
        public string ParentSource { get; set; }
        public string ParentStatus { get; set; }
        public string ParentName { get; set; }
        public string ParentTitle { get; set; }
        /// <summary>
        /// Converted from the inherited ItemType as a Column subtype on each access, so changes to
        /// ItemType show up immediately.
        /// </summary>
        public SharedObjectSubtypeEnum.ObjectSubtype ColumnSubtype
        {
            get
            {
                return
                    SharedObjectSubtypeEnum.StringToType(SharedObjectTypeEnum.ObjectType.Column,
                        ItemType);
            }
        }

        /// <summary>
        /// Recomputed on every read from Source through UserTypeEnum.ObjectToType.
        /// </summary>
        public UserTypeEnum.UserType? ColumnSource
        {
            get { return UserTypeEnum.ObjectToType(Source); }
        }

        public ColumnWithTableAndDatabaseObject()
        {
        }

        public ColumnWithTableAndDatabaseObject(DbDataReader data)
        {
            Initialize(data);
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        public override void Initialize(DbDataReader data)
        {
            DocumentationTitle = data.Field<string>("documentation_title");
            DocumentationType = data.Field<string>("documentation_type");
            DocumentationClass = data.Field<string>("documentation_class");
            // documentation_id is read as a non-nullable int.
            DocumentationId = data.Field<int>("documentation_id");
            ParentSchema = data.Field<string>("parent_schema");
            ParentObjectType = data.Field<string>("parent_type");
            ParentSubtype = data.Field<string>("parent_subtype");
            ParentStatus = data.Field<string>("parent_status");
            // parent_source is stored in the inherited Source, which ColumnSource converts, rather
            // than in ParentSource; this initializer leaves ParentSource unset.
            Source = data.Field<string>("parent_source");
            ParentName = data.Field<string>("parent_name");
            ParentTitle = data.Field<string>("parent_title");
            base.Initialize(data);
        }
    }
}
