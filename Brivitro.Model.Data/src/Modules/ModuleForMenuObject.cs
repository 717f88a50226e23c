/*
 * Represents one module row for the navigation menu, read by Initialize. It is shown under its
 * documentation's title and filtered by MatchesSearch on its own title.
 */
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Shared.Enums;
using Brivitro.Helpers.Extensions;

using System;
using System.Data.Common;

namespace Brivitro.Model.Data.Modules
{
    /// <summary>
    /// A module (subject area) of a documentation as listed in the navigation menu.
    /// </summary>
    public class ModuleForMenuObject : IInitializable, IBaseMenuObject
    {
        public int Id { get; set; }

        public int DatabaseId { get; set; }

        public string DatabaseTitle { get; set; }

        public string Title { get; set; }

        public int? WorkflowStatusId { get; set; }

        public SharedObjectTypeEnum.ObjectType ObjectTypeEnum => SharedObjectTypeEnum.ObjectType.Module;

        public string DisplayName => Title;

        /// <summary>
        /// Null when the query did not return database_title.
        /// </summary>
        public string ParentName => DatabaseTitle;

        public ModuleForMenuObject() { }

        public ModuleForMenuObject(DbDataReader data)
        {
            Initialize(data);
        }

        public void Initialize(DbDataReader data)
        {
            // The module's own id comes from module_id; database_id identifies the documentation
            // that owns it.
            Id = data.Field<int>("module_id");
            DatabaseId = data.Field<int>("database_id");
            DatabaseTitle = data.FieldOrDefault<string>("database_title");
            Title = data.Field<string>("title");
            WorkflowStatusId = data.FieldOrDefault<int?>("workflow_status_id");
        }

        /// <summary>
        /// Same rule as the documentation entries: a null or empty search matches all, otherwise it
        /// must be a case-insensitive substring of Title; a null Title never matches.
        /// </summary>
        public bool MatchesSearch(string searchString)
            => string.IsNullOrEmpty(searchString) || (Title?.IndexOf(searchString, StringComparison.OrdinalIgnoreCase) ?? -1) >= 0;
    }
}
