/*
 * Reads catalog.json from a target folder into a private model shaped like that file. The file's
 * last write time is kept as ModifyDate. Node objects are produced on request through a single
 * mapping method. That method stamps each node with that time and shares the deserialized Columns
 * dictionary with the node.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace Brivitro.DBTConnector.ParserModels
{
    public class Catalog
    {
        private JsonModel JsonObj { get; }
        public DateTime ModifyDate { get; }

        /// <summary>
        /// Mirrors the file: a "nodes" object keyed by unique id, each entry holding metadata and a
        /// columns map.
        /// </summary>
        private class JsonModel
        {
            public Dictionary<string, NodesModel> Nodes { get; set; }
        }

        private class NodesModel
        {
            public MetadataObject Metadata { get; set; }
            public Dictionary<string, Column> Columns { get; set; }
            public string unique_id { get; set; }
        }

        private class MetadataObject
        {
            public string Type { get; set; }
            public string Schema { get; set; }
            public string Name { get; set; }
            public string Database { get; set; }
            public string Comment { get; set; }
        }

        public Catalog(string targetPath)
        {
            var catalogPath = Path.Combine(targetPath, "catalog.json");
            try
            {
                var catalogFile = new FileInfo(catalogPath);
                // Read before parsing, so a JSON error still propagates as DBTException after the
                // timestamp is taken.
                ModifyDate = catalogFile.LastWriteTimeUtc;
                JsonObj = JsonConvert.DeserializeObject<JsonModel>(File.ReadAllText(catalogPath));
            }
            catch (IOException ex)
            {
                throw new DBTException(ex.Message, ex);
            }
            catch (JsonReaderException ex)
            {
                throw new DBTException(ex.Message, ex);
            }

        }

        public List<Node> GetCatalogNodes()
        {
            List<Node> catalogNodes = new List<Node>();
            // FullName is set only on this path, from the dictionary key; GetNode leaves it null.
            foreach (var catalogJsonNodeObj in JsonObj.Nodes)
            {
                var catalogNode = CreateNodeFromNodesModel(catalogJsonNodeObj.Value);

                catalogNode.FullName = catalogJsonNodeObj.Key;

                catalogNodes.Add(catalogNode);
            }
            return catalogNodes;
        }

        /// <summary>
        /// Looks up by the catalog's node key, returning null when absent.
        /// </summary>
        public Node GetNode(string nodeUniqueId)
        {
            if (JsonObj.Nodes.TryGetValue(nodeUniqueId, out var nodesModel))
            {
                return CreateNodeFromNodesModel(nodesModel);
            }

            return null;
        }

        private Node CreateNodeFromNodesModel(NodesModel nodesModel)
        {
            // Flattens metadata onto the node; Columns is the same dictionary instance as in the
            // parsed model.
            return new Node()
            {
                Name = nodesModel.Metadata.Name,
                Type = nodesModel.Metadata.Type,
                Database = nodesModel.Metadata.Database,
                Comment = nodesModel.Metadata.Comment,
                Schema = nodesModel.Metadata.Schema,
                Columns = nodesModel.Columns,
                unique_id = nodesModel.unique_id,
                ModifyDate = ModifyDate,
            };
        }
    }
}
