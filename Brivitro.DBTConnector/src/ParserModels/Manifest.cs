/*
 * Reads manifest.json and answers queries over its nodes, sources and parent map. Each node is
 * stamped with the file's last write time. Model, seed and test nodes all live in one Nodes map
 * and are separated by Resource_type. Seeds are presented as Source records alongside real
 * sources. Column facts such as not null, unique and accepted values come from test nodes that
 * list the model's id in depends_on and name the column.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Brivitro.DBTConnector.Enums;
using Newtonsoft.Json;

namespace Brivitro.DBTConnector.ParserModels
{
    public class Manifest
    {

        /// <summary>
        /// Public so DBTPackage can read Parent_map directly; keys match the manifest's top-level
        /// objects.
        /// </summary>
        public class JsonModel
        {
            public Dictionary<string, Node> Nodes { get; set; }
            public Dictionary<string, Source> Sources { get; set; }
            public Dictionary<string, List<string>> Parent_map { get; set; }

        }
        public JsonModel JsonObj { get; }

        /// <summary>
        /// I/O and JSON errors become DBTException with the file path in the message; other
        /// exceptions pass through unchanged.
        /// </summary>
        public Manifest(string targetPath)
        {
            var manifestPath = Path.Combine(targetPath, "manifest.json");
            try
            {
                var manifestFile = new FileInfo(manifestPath);
                JsonObj = JsonConvert.DeserializeObject<JsonModel>(File.ReadAllText(manifestPath));
                // Every node shares one timestamp, which Models.Node later compares with the
                // catalog's.
                foreach (var node in JsonObj.Nodes.Values)
                {
                    node.ModifyDate = manifestFile.LastWriteTimeUtc;
                }
            }
            catch (IOException ex)
            {
                throw new DBTException($"Error while reading file '{manifestPath}': {ex.Message}", ex);
            }
            catch (JsonReaderException ex)
            {
                throw new DBTException($"Error while parsing file '{manifestPath}': {ex.Message}", ex);
            }
        }

        /// <summary>
        /// Linear scan on unique_id with case-sensitive equality; null when not found.
        /// </summary>
        public Node GetNode(string nodeUniqueId)
        {
            return JsonObj.Nodes.Values.Where(x => x.unique_id == nodeUniqueId).FirstOrDefault();
        }

        public Source GetSourceNode(string sourceNodeUniqueId)
        {
            return JsonObj.Sources.Values.Where(x => x.unique_id == sourceNodeUniqueId).FirstOrDefault();
        }

        /// <summary>
        /// Builds the same Source shape as GetSeedNodes, with Indentifier set from the seed's Name.
        /// </summary>
        public Source GetSeedNode(string seedNodeUniqueId)
        {
            var seed = JsonObj.Nodes.Values.Where(x => x.unique_id == seedNodeUniqueId).FirstOrDefault();
            if (seed == null)
            {
                return null;
            }

            return new Source
            {
                Database = seed.Database,
                Schema = seed.Schema,
                Package_name = seed.Package_name,
                Name = seed.Name,
                Source_description = seed.Description,
                Indentifier = seed.Name,
                Relation_name = seed.Relation_name,
                unique_id = seed.unique_id,
            };
        }

        /// <summary>
        /// Nodes whose Resource_type is null pass this filter too, since null differs from both
        /// Test and Seed.
        /// </summary>
        public List<Node> GetModelNodes()
        {
            List<Node> nodes = new List<Node>();
            nodes.AddRange(JsonObj.Nodes.Values.Where(x => x.Resource_type != NodeTypeEnum.NodeType.Test && x.Resource_type != NodeTypeEnum.NodeType.Seed));

            return nodes;
        }

        public List<Source> GetSourceNodes()
        {
            // ToList gives a new list, so GetSourceOrSeedNodes can append seeds without touching
            // the parsed dictionary.
            return JsonObj.Sources.Values.ToList();
        }

        /// <summary>
        /// Sources precede seeds in the combined list, so FirstOrDefault prefers a source on a
        /// shared id.
        /// </summary>
        public Source GetSourceOrSeedNode(string sourceOrSeedUniqueId)
        {
            return GetSourceOrSeedNodes().Where(x => x.unique_id == sourceOrSeedUniqueId).FirstOrDefault();
        }

        public List<Source> GetSourceOrSeedNodes()
        {
            var nodes = GetSourceNodes();
            nodes.AddRange(GetSeedNodes());
            return nodes;
        }

        public List<Source> GetSeedNodes()
        {
            return JsonObj.Nodes.Values.Where(x => x.Resource_type == NodeTypeEnum.NodeType.Seed).Select(seed => new Source
            {
                Database = seed.Database,
                Schema = seed.Schema,
                Package_name = seed.Package_name,
                Name = seed.Name,
                Source_description = seed.Description,
                Indentifier = seed.Name,
                Relation_name = seed.Relation_name,
                unique_id = seed.unique_id,
            }).ToList();
        }

        /// <summary>
        /// The null-conditional on Test_metadata lets nodes without metadata fall out of the
        /// filter.
        /// </summary>
        public List<Node> GetRelationshipTestNodes()
        {
            List<Node> relationships = new List<Node>();
            relationships.AddRange(JsonObj.Nodes.Values.Where(x => x.Resource_type == NodeTypeEnum.NodeType.Test && x.Test_metadata?.Name == "relationships"));

            return relationships;
        }

        /// <summary>
        /// A column is nullable unless a not_null test on this node names it in Kwargs.Column_name.
        /// </summary>
        public bool IsColumnNullable(string nodeUniqueId, string columnName)
        {
            KeyValuePair<string, Node> notNullTest = JsonObj.Nodes.Where(x => x.Value.Resource_type == NodeTypeEnum.NodeType.Test && x.Value.Test_metadata?.Name == "not_null" && x.Value.Depends_on.Nodes.Contains(nodeUniqueId) && x.Value.Test_metadata.Kwargs.Column_name == columnName).FirstOrDefault();

            // An empty search yields default(KeyValuePair), whose Key is null, so a null Key means
            // no test was found.
            if (notNullTest.Key == null)
            { 
                return true;
            }

            return false;
        }

        /// <summary>
        /// True only if a unique test depends on this node; the column is compared with the test
        /// node's own Column_name, not Kwargs.
        /// </summary>
        public bool IsColumnUnique(string nodeUniqueId, string columnName)
        {
            KeyValuePair<string, Node> uniqueTest = JsonObj.Nodes.Where(x => x.Value.Resource_type == NodeTypeEnum.NodeType.Test && x.Value.Test_metadata?.Name == "unique" && x.Value.Depends_on.Nodes.Contains(nodeUniqueId) && x.Value.Column_name == columnName).FirstOrDefault();

            if (uniqueTest.Key != null)
            { 
                return true;
            }

            return false;
        }

        /// <summary>
        /// Only the first matching accepted_values test is used. Its values are copied into a fresh
        /// list, and the result is empty when no test matches.
        /// </summary>
        public List<object> GetNodeAcceptedValues(string nodeUniqueId, string columnName)
        {
            List<object> values = new List<object>();

            Node acceptedValuesTest = JsonObj.Nodes.Values.Where(x => x.Resource_type == NodeTypeEnum.NodeType.Test && x.Test_metadata?.Name == "accepted_values" && x.Depends_on.Nodes.Contains(nodeUniqueId) && x.Column_name == columnName).FirstOrDefault();

            if (acceptedValuesTest == null)
            {
                return values;
            }

            values.AddRange(acceptedValuesTest.Test_metadata.Kwargs.Values);
            return values;
        }
    }
}
