/*
 * Carries the values for one manually added procedure or function as settable properties, filled
 * either through the long constructor or property by property after the empty one. Only FullName
 * is computed, rebuilt from Schema and Name on each read, so changing either property changes it
 * too.
 */
using static Brivitro.Shared.Enums.UserTypeEnum;

namespace Brivitro.Data.Base.Commands.Parameters.Types {
    /// <summary>
    /// Values for a manually added procedure or function; ProcedureId is left null by both
    /// constructors.
    /// </summary>
    public class ManualProcedure {
        public int DatabaseId { get; set; }
        public string Name { get; set; }
        public string Schema { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string ObjectType { get; set; }
        public string Status { get; set; }
        public string Subtype { get; set; }
        public string Definition { get; set; }
        public string FunctionType { get; set; }
        public string ExistsInDBMS { get; set; }
        public string DescriptionSearch { get; set; }
        public string Language { get; set; }
        /// <summary>
        /// Typed by the UserType enum brought in by the static using of UserTypeEnum.
        /// </summary>
        public UserType Source { get; set; }

        /// <summary>
        /// Nullable, so an id not yet set reads as null instead of 0.
        /// </summary>
        public int? ProcedureId { get; set; }

        /// <summary>
        /// Leaves out the schema when it is null or empty, e.g. schema "dbo" and name "Run" give
        /// "dbo.Run", no schema gives "Run".
        /// </summary>
        public string FullName {
            get {
                // A schema of only spaces is not empty, so schema " " and name "Run" give " .Run".
                if(!string.IsNullOrEmpty( Schema )) {
                    // A null Name concatenates as empty, so schema "dbo" with no name gives
                    // "dbo.".
                    return Schema + "." + Name;
                }
                // Returns Name unchanged, which may be null.
                return Name;
            }
        }

        /// <summary>
        /// Sets every descriptive field except ProcedureId.
        /// </summary>
        public ManualProcedure(int databaseId,
                               string name,
                               string schema,
                               string title,
                               string description,
                               string objectType,
                               string status,
                               string subtype,
                               string definition,
                               string functionType,
                               string existsInDBMS,
                               string descriptionSearch,
                               string language,
                               UserType source) {
            this.DatabaseId = databaseId;
            this.Name = name;
            this.Schema = schema;
            this.Title = title;
            this.Description = description;
            this.ObjectType = objectType;
            this.Status = status;
            this.Subtype = subtype;
            this.Definition = definition;
            this.FunctionType = functionType;
            this.ExistsInDBMS = existsInDBMS;
            this.DescriptionSearch = descriptionSearch;
            this.Language = language;
            this.Source = source;
        }

        /// <summary>
        /// Leaves strings null, DatabaseId 0 and Source at the enum's zero value; callers fill them
        /// through the setters.
        /// </summary>
        public ManualProcedure() {
        }
    }
}
