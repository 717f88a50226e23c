/*
 * Represents one documentation row for the navigation menu. Initialize reads it from a
 * DbDataReader. The class string maps to a database class and from there to an object type,
 * falling back to Database at each step. MatchesSearch filters the entries by title.
 */
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Shared.Enums;
using Brivitro.Helpers.Extensions;

using System;
using System.Data.Common;

namespace Brivitro.Model.Data.Documentations
{
    /// <summary>
    /// A documentation (database, glossary, reporting ...) as listed in the navigation menu.
    /// </summary>
    public class DocumentationForMenuObject : IInitializable, IDocumentationMenuObject
    {
        public int Id { get; set; }

        public string Title { get; set; }

        public string Type { get; set; }

        public string Class { get; set; }

        public int? WorkflowStatusId { get; set; }

        /// <summary>
        /// The class column as the enum; an unknown or empty class counts as a database.
        /// </summary>
        public SharedDatabaseClassEnum.DatabaseClass DatabaseClass => SharedDatabaseClassEnum.StringToType(Class, false) ?? SharedDatabaseClassEnum.DatabaseClass.Database;

        /// <summary>
        /// When the class has no object type of its own, the entry counts as a database.
        /// </summary>
        public SharedObjectTypeEnum.ObjectType ObjectTypeEnum => SharedDatabaseClassEnum.GetDatabaseClassObjectType(DatabaseClass) ?? SharedObjectTypeEnum.ObjectType.Database;

        /// <summary>
        /// The id and the type string joined by a colon, so equal ids of different kinds give
        /// different values.
        /// </summary>
        public string IdWithType => $"{Id}:{ObjectTypeEnum.TypeToString()}";

        public string DisplayName => Title;

        /// <summary>
        /// Always empty for a documentation entry.
        /// </summary>
        public string ParentName => string.Empty;

        public DocumentationForMenuObject() { }

        public DocumentationForMenuObject(DbDataReader data)
        {
            Initialize(data);
        }

        public void Initialize(DbDataReader data)
        {
            Id = data.Field<int>("database_id");
            Title = data.Field<string>("title");
            Type = data.FieldOrDefault<string>("type");
            Class = data.FieldOrDefault<string>("class");
            WorkflowStatusId = data.FieldOrDefault<int?>("workflow_status_id");
        }

        /// <summary>
        /// A null or empty search matches everything; otherwise the search must be a
        /// case-insensitive substring of Title, e.g. "sales" matches "Q1 Sales". A null Title never
        /// matches.
        /// </summary>
        public bool MatchesSearch(string searchString)
            => string.IsNullOrEmpty(searchString) || (Title?.IndexOf(searchString, StringComparison.OrdinalIgnoreCase) ?? -1) >= 0;
    }
}
