/*
 * Holds one row describing the repository itself: version, edition, two collations, an identifier
 * and a compatibility level. It is filled through IInitializable by reading named columns from a
 * DbDataReader.
 */
using System;
using System.Data.Common;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Repository {
    public class RepositoryData : IInitializable {
        public string Version { get; set; }
        public string Edition { get; set; }
        public int CFCount { get; set; }
        public string ServerCollation { get; set; }
        public string RepositoryCollation { get; set; }
        public string Guid { get; set; }
        public string CompatibilityLevel { get; set; }

        /// <summary>
        /// Reads the reader's current row by column name, so the reader must already be positioned
        /// on a row. Only cf_count goes into a value type, a non-nullable int.
        /// </summary>
        public void Initialize(DbDataReader dataRow) {
            Version = dataRow.Field<string>("version");
            Edition = dataRow.Field<string>("edition");
            CFCount = dataRow.Field<int>("cf_count");
            ServerCollation = dataRow.Field<string>("server_collation");
            RepositoryCollation = dataRow.Field<string>("repository_collation");
            Guid = dataRow.Field<string>("guid");
            CompatibilityLevel = dataRow.Field<string>("compatibility_level");
        }
    }
}
