/*
 * Exposes a LinkedSourceObjectForMenuObject under the property names of IClassType and of metadata
 * views, reading each value from the wrapped object on every access instead of copying it.
 */
using Brivitro.Model.Data.Interfaces;
using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.LinkedSources
{
    public class LinkedSourceItemForMetadata : IClassType
    {
        private readonly LinkedSourceObjectForMenuObject objectForMenuItem;

        public LinkedSourceItemForMetadata(LinkedSourceObjectForMenuObject obj)
        {
            this.objectForMenuItem = obj;
        }

        /// <summary>
        /// This and the members that use ?. give null, or a string built from nulls, when the
        /// wrapped object is null.
        /// </summary>
        public string Class => this.objectForMenuItem?.DatabaseClass;

        public string Type => this.objectForMenuItem?.DatabaseType;

        public string ObjectType => objectForMenuItem?.DatabaseType?.ToString();

        /// <summary>
        /// Example: DatabaseTitle "Sales" and BaseName "crm" give "Sales.crm"; a null wrapped
        /// object still gives ".".
        /// </summary>
        public string TitleWithDatabase => objectForMenuItem?.DatabaseTitle + "." + objectForMenuItem?.BaseName;

        public string LinkedSourceName => objectForMenuItem?.BaseName;

        /// <summary>
        /// This and the next four members read the wrapped object without ?., so they need it to be
        /// non-null.
        /// </summary>
        public string LinkedDatabaseId => objectForMenuItem.SourceDatabaseId?.ToString();

        public string LinkedDatabaseTitle => objectForMenuItem.SourceDatabaseTitle;

        public string LinkedSourceDatabaseType => objectForMenuItem.SourceDatabaseType;

        public string LinkedSourceDatabaseClass => objectForMenuItem.SourceDatabaseClass;

        public string LinkedDatabaseTitleToDisplay => objectForMenuItem.SourceDatabaseTitleToDisplay;

        /// <summary>
        /// Example: BaseName "crm" with SourceDatabaseTitle "Warehouse" gives "crm (Warehouse)"; an
        /// empty source title gives "crm".
        /// </summary>
        public string DisplayName => objectForMenuItem?.BaseName + LinkedDatabaseTitleToDisplay;

        public string DatabaseTitle => objectForMenuItem?.DatabaseTitle;

        public int? DatabaseId => objectForMenuItem?.DatabaseId;

        public int? LinkedSourceId => objectForMenuItem?.Id;

    }
}
