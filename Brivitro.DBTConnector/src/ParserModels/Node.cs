/*
 * Single shape for nodes from both sources. Manifest nodes are filled by JSON deserialization,
 * while Catalog builds its nodes by hand. Some fields only have meaning for one source:
 * Test_metadata and Depends_on come from the manifest, and Comment and Type from the catalog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.DBTConnector.Enums;
using Newtonsoft.Json;

namespace Brivitro.DBTConnector.ParserModels
{
    public class Node
    {
        /// <summary>
        /// Set only by Catalog.GetCatalogNodes.
        /// </summary>
        public string FullName { get; set; }
        public NodeTypeEnum.NodeType? Resource_type { get; set; }
        public string Type { get; set; }
        public string Database { get; set; }
        public string Schema { get; set; }
        public string Path { get; set; }
        public string Name { get; set; }
        public string Alias { get; set; }
        public string Description { get; set; }
        public string unique_id { get; set; }
        public string Raw_sql { get; set; }
        public ConfigModel Config { get; set; }
        public TestMetadataModel Test_metadata { get; set; }
        public DependsOnModel Depends_on { get; set; }
        public string Column_name { get; set; }
        /// <summary>
        /// Starts as an empty dictionary, so GetColumns yields an empty list when the JSON has no
        /// columns key.
        /// </summary>
        public Dictionary<string, Column> Columns { get; set; } = new Dictionary<string, Column>();
        public string Comment { get; set; }
        /// <summary>
        /// Assigned after parsing, by Manifest from its file time or by Catalog from its own.
        /// </summary>
        public DateTime? ModifyDate { get; set; }
        public string Package_name { get; set; }
        public string Relation_name { get; set; }

        /// <summary>
        /// Returns a new list in dictionary enumeration order.
        /// </summary>
        public List<Column> GetColumns()
        {
            return Columns.Values.ToList();
        }
    }
}
