/*
 * Public node shape built from a manifest node, optionally enriched with its catalog counterpart.
 * The two-argument constructor runs first in both cases, so catalog data only overrides what the
 * three-argument form sets again.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.DBTConnector.Models
{
    public class Node
    {
        public string Database { get; set; }
        public string Schema { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Alias { get; set; }
        public string Path { get; set; }
        public List<Column> Columns { get; set; }
        public string ScriptSQL { get; set; }
        public string Materialized { get; set; }
        public string CatalogType { get; set; }
        public string DBTUniqueId { get; set; }
        /// <summary>
        /// Get-only, so it is fixed by whichever constructor runs.
        /// </summary>
        public DateTime? ModifyDate { get; }

        public Node(ParserModels.Node manifestNode, List<Column> columns)
        {
            Database = manifestNode.Database;
            Schema = manifestNode.Schema;
            Name = manifestNode.Name;
            Description = manifestNode.Description;
            Alias = manifestNode.Alias;
            Path = manifestNode.Path;
            Columns = columns;
            ScriptSQL = manifestNode.Raw_sql;
            Materialized = manifestNode.Config.Materialized;
            DBTUniqueId = manifestNode.unique_id;

            ModifyDate = manifestNode.ModifyDate;
        }

        /// <summary>
        /// Chains to the manifest-only constructor, then replaces a null description with the
        /// catalog comment and sets CatalogType.
        /// </summary>
        public Node(ParserModels.Node manifestNode, ParserModels.Node catalogNode, List<Column> columns):this(manifestNode, columns)
        {
            Description = manifestNode.Description == null ? catalogNode.Comment : manifestNode.Description;
            CatalogType = catalogNode.Type;
            // Keeps the later timestamp; a null manifest date makes the comparison false, so the
            // catalog date is used.
            ModifyDate = manifestNode.ModifyDate > catalogNode.ModifyDate ? manifestNode.ModifyDate : catalogNode.ModifyDate;
        }
    }
}
