/*
 * Maps one documentation summary row from a DbDataReader: database id, class, type, title, last
 * import time and a count of objects.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using System;
using System.Data.Common;

namespace Brivitro.Model.Data.Documentations
{
    public class DocumentationWithObjectsCountObject : IInitializable
    {
        public int DatabaseId { get; set; }
        public string Class { get; set; }
        public string Type { get; set; }
        public string Title { get; set; }
        public DateTime? LastImportDate { get; set; }
        public int Count { get; set; }
        public DocumentationWithObjectsCountObject()
        {
        }

        public DocumentationWithObjectsCountObject(DbDataReader data)
        {
            Initialize(data);
        }

        public void Initialize(DbDataReader data)
        {
            DatabaseId = data.Field<int>("database_id");
            Class = data.Field<string>("class");
            Type = data.Field<string>("type");
            Title = data.Field<string>("title");
            // A null count column becomes 0, so Count is never missing.
            Count = data.Field<int?>("count") ?? 0;
            // Nullable, so a null lastImported column stays null. This column name is camelCase,
            // while the others are snake_case.
            LastImportDate = data.Field<DateTime?>("lastImported");
        }
    }
}
