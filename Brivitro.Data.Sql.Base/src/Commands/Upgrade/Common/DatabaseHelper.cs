/*
 * Holds a fixed set of lowercase, underscore-separated object names in one nested class, so code
 * can refer to each name through a field instead of repeating the string literal.
 */
using System;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.Common
{
    static class DatabaseHelper
    {
        /// <summary>
        /// Each field is static readonly rather than const, so callers read the value at run time
        /// instead of having it copied into their own compiled code.
        /// </summary>
        public static class Objects
        {
            public static readonly string Databases = "databases";
            public static readonly string Modules = "modules";
            public static readonly string ErdNodes = "erd_nodes";
            /// <summary>
            /// Compound names join their parts with an underscore, for example "erd_nodes" and
            /// "columns" give "erd_nodes_columns".
            /// </summary>
            public static readonly string ErdNodesColumns = "erd_nodes_columns";
            public static readonly string ErdLinks = "erd_links";
            public static readonly string Tables = "tables";
            public static readonly string TablesModules = "tables_modules";
            public static readonly string Columns = "columns";
            public static readonly string TablesRelations = "tables_relations";
            public static readonly string TablesRelationsColumns = "tables_relations_columns";
            public static readonly string UniqueConstraints = "unique_constraints";
            public static readonly string UniqueConstraintsColumns = "unique_constraints_columns";
            public static readonly string Triggers = "triggers";
            public static readonly string Procedures = "procedures";
            public static readonly string ProceduresModules = "procedures_modules";
            public static readonly string Parameters = "parameters";
            public static readonly string IgnoredObjects = "ignored_objects";
            public static readonly string Dependencies = "dependencies";
            public static readonly string DependenciesDescriptions = "dependencies_descriptions";
            public static readonly string Licenses = "licenses";
            public static readonly string Version = "version";
        }
    }
}
