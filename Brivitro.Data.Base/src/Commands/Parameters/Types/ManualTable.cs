/*
 * Describes a table entered by hand for a database, with its name, schema, type, definition and
 * the kind of user who supplied it.
 */
using static Brivitro.Shared.Enums.UserTypeEnum;

namespace Brivitro.Data.Base.Commands.Parameters.Types {
    public class ManualTable {
        public int DatabaseId { get; set; }
        public string Name { get; set; }
        public string Schema { get; set; }
        public string Title { get; set; }
        public string Location { get; set; }
        public string ObjectType { get; set; }
        public string Subtype { get; set; }
        public string Definition { get; set; }
        public UserType Source { get; set; }

        /// <summary>
        /// Stays null until set, since neither constructor assigns it.
        /// </summary>
        public int? TableId { get; set; }

        /// <summary>
        /// Schema "dbo" and Name "Orders" give "dbo.Orders". A null or empty Schema gives just
        /// "Orders".
        /// </summary>
        public string FullName {
            get {
                if(!string.IsNullOrEmpty( Schema )) {
                    return Schema + "." + Name;
                }
                return Name;
            }
        }

        /// <summary>
        /// Subtype and TableId are not parameters and stay null.
        /// </summary>
        public ManualTable(int databaseId,
                           string name,
                           string schema,
                           string title,
                           string location,
                           string objectType,
                           string definition,
                           UserType source) {
            this.DatabaseId = databaseId;
            this.Name = name;
            this.Schema = schema;
            this.Title = title;
            this.Location = location;
            this.ObjectType = objectType;
            this.Definition = definition;
            this.Source = source;
        }

        /// <summary>
        /// Leaves every property at its default, for callers that fill them one by one.
        /// </summary>
        public ManualTable() {
        }
    }
}
