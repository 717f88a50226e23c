/*
 * Adds the source database's id, title, type and class to the menu object fields that the base
 * Initialize reads first, and builds the menu display name from the base name and that source
 * database title.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.Objects;
using System.Data.Common;

namespace Brivitro.Model.Data.LinkedSources
{
    public class LinkedSourceObjectForMenuObject : ObjectForMenuObject
    {
        public LinkedSourceObjectForMenuObject() { }

        public override void Initialize(DbDataReader data)
        {
            base.Initialize(data);
            SourceDatabaseId = data.Field<int?>("source_database_id");
            SourceDatabaseTitle = data.Field<string>("source_database_title");
            SourceDatabaseType = data.Field<string>("source_database_type");
            SourceDatabaseClass = data.Field<string>("source_database_class");
        }

        public int? SourceDatabaseId { get; set; }
        public string SourceDatabaseTitle { get; set; }
        public string SourceDatabaseType { get; set; }
        public string SourceDatabaseClass { get; set; }

        /// <summary>
        /// Example: title "Warehouse" gives " (Warehouse)", with a leading space so it can be
        /// appended to BaseName; null or empty gives an empty string.
        /// </summary>
        public string SourceDatabaseTitleToDisplay => !string.IsNullOrEmpty(SourceDatabaseTitle) ? $" ({SourceDatabaseTitle})" : string.Empty;

        public override string DisplayName => BaseName + SourceDatabaseTitleToDisplay;
    }
}
