/*
 * Loads a package's manifest and, when one is found, its catalog, then merges the two into public
 * Models objects. The manifest is required: if it fails to load, the constructor throws. A catalog
 * failure is instead stored as a warning that callers check through HasWarnings and
 * WarningMessage. Each node lookup takes the manifest node as the base and adds catalog columns
 * and metadata when a matching catalog node exists. Relationships are built from the manifest's
 * relationship tests by resolving both referenced ids into merged nodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.DBTConnector.Helpers;
using Brivitro.DBTConnector.Models;
using Brivitro.DBTConnector.ParserModels;

namespace Brivitro.DBTConnector
{
    public class DBTPackage
    {
        /// <summary>
        /// Set once in the constructor; only its TargetPath, HasCatalog and CatalogWarningMessage
        /// are read.
        /// </summary>
        private readonly FilesFinder fileFinder;
        /// <summary>
        /// Collects catalog problems instead of failing the whole load; empty means the catalog
        /// loaded or was simply absent.
        /// </summary>
        private readonly List<string> warningMessages = new List<string>();
        public Catalog Catalog { get; set; }
        public Manifest Manifest { get; set; }

        /// <summary>
        /// Joins each warning on its own line and then appends the fixed question; with one warning
        /// "A" the result is "A", a newline, then the question.
        /// </summary>
        public string WarningMessage => string.Join(Environment.NewLine, warningMessages) + Environment.NewLine + @"Import is still possible, but some data will not be saved. Do you want to continue?";

        public bool HasWarnings => warningMessages.Any();

        /// <summary>
        /// The manifest is loaded first and outside any try, so a DBTException from Manifest
        /// reaches the caller. Catalog errors are caught and recorded, which leaves Catalog null.
        /// </summary>
        public DBTPackage(string packagePath)
        {
            fileFinder = new FilesFinder(packagePath);
            Manifest = new Manifest(fileFinder.TargetPath);
            if (!string.IsNullOrEmpty(fileFinder.CatalogWarningMessage))
            {
                warningMessages.Add(fileFinder.CatalogWarningMessage);
            }

            try
            {
                Catalog = fileFinder.HasCatalog ? new Catalog(fileFinder.TargetPath) : null;
            }
            catch (DBTException ex)
            {
                warningMessages.Add(@"Error occurred while reading catalog file: " + ex.Message);
            }
        }

        /// <summary>
        /// Returns null when the manifest has no node with this id, even if the catalog has one.
        /// The catalog is looked up by its dictionary key, while the manifest is scanned by
        /// unique_id.
        /// </summary>
        public Models.Node GetModelNode(string nodeUnqiueId)
        {
            var manifestNode = Manifest.GetNode(nodeUnqiueId);
            var catalogNode = Catalog?.GetNode(nodeUnqiueId);
            if(manifestNode == null)
            { 
                return null;
            }

            return SynchronizeManifestCatalogNode(manifestNode, catalogNode);
        }
        /// <summary>
        /// Every manifest model node is returned, matched or not. When no catalog loaded, null is
        /// passed so each node is built from manifest data alone.
        /// </summary>
        public List<Models.Node> GetModelNodes()
        {
            var manifestNodes = Manifest.GetModelNodes();
            if(Catalog != null)
            {
                var catalogNodes = Catalog.GetCatalogNodes();
                return SynchronizeManifestCatalogNodes(manifestNodes, catalogNodes);
            }

            return SynchronizeManifestCatalogNodes(manifestNodes, null);
        }

        /// <summary>
        /// Returns the list stored in the manifest's parent map itself, so changes to it affect the
        /// manifest; an unknown id gets a fresh empty list.
        /// </summary>
        public List<string> GetNodeParentsIds(Models.Node node)
        {
            if(Manifest.JsonObj.Parent_map.TryGetValue(node.DBTUniqueId, out var parentsIds))
            {
                return parentsIds;
            }

            return new List<string>();
        }

        /// <summary>
        /// Tests that do not depend on exactly two nodes are skipped. Pairs are also skipped when
        /// either id is not a model node in the manifest, such as a source.
        /// </summary>
        public List<Relationship> GetRelationships()
        {
            List<Relationship> relationships = new List<Relationship>();
            var nodes = Manifest.GetRelationshipTestNodes();
            foreach (var node in nodes)
            {
                if(node.Depends_on.Nodes.Count == 2)
                {
                    // Captures what follows "ref('" up to the last quote, so "ref('customers')"
                    // yields "customers".
                    var regex = new System.Text.RegularExpressions.Regex(@"(?<=ref\(\').*(?=\')", System.Text.RegularExpressions.RegexOptions.Compiled);

                    var PKNodeId = node.Depends_on.Nodes[0];
                    var FKNodeId = node.Depends_on.Nodes[1];
                    var PKAlias = regex.Match(node.Test_metadata.Kwargs.To).Value;
                    var FKAlias = regex.Match(node.Test_metadata.Kwargs.Model).Value;
                    var PKNode = GetModelNode(PKNodeId);
                    var FKNode = GetModelNode(FKNodeId);

                    if(PKNode != null && FKNode != null)
                    {
                        var PKColumn = node.Test_metadata.Kwargs.Field;
                        var FKColumn = node.Test_metadata.Kwargs.Column_name;

                        // Roles come from the aliases, not from the order of the ids. With
                        // depends_on [orders, customers], To "ref('customers')" and Model
                        // "ref('orders')": orders is not "customers", so PKNode becomes customers;
                        // orders matches "orders", so FKNode becomes orders.
                        Relationship relationship = new Relationship()
                        {
                            PKNode = PKNode.Alias == PKAlias ? PKNode : FKNode,
                            FKNode = PKNode.Alias == FKAlias ? PKNode : FKNode,
                            PKColumnName = PKColumn,
                            FKColumnName = FKColumn,
                        };
                        relationships.Add(relationship);
                    }
                }
            }

            return relationships;
        }

        /// <summary>
        /// Sources are searched before seeds, so a source wins when both share an id; null means
        /// neither has it.
        /// </summary>
        public Models.Source GetSourceNode(string sourceUniqueId)
        {
            var jsonSource = Manifest.GetSourceOrSeedNode(sourceUniqueId);
            if (jsonSource == null)
            { 
                return null;
            }

            return new Models.Source(jsonSource);
        }

        public List<Models.Source> GetSourceNodes()
        {
            List<Models.Source> sources = new List<Models.Source>();
            var jsonSources = Manifest.GetSourceOrSeedNodes();
            foreach (var jsonSource in jsonSources)
            {
                Models.Source source = new Models.Source(jsonSource);
                sources.Add(source);
            }
            return sources;
        }

        /// <summary>
        /// At least one argument is non-null because the column name came from one of the two
        /// lists. When both exist, the two-argument constructor prefers manifest values.
        /// </summary>
        private Models.Column SynchronizeManifestCatalogColumn(ParserModels.Column manifestColumn, ParserModels.Column catalogColumn)
        {
            if(catalogColumn == null)
            {
                return new Models.Column(manifestColumn);
            }

            if(manifestColumn == null)
            {
                return new Models.Column(catalogColumn);
            }

            return new Models.Column(manifestColumn, catalogColumn);
        }

        /// <summary>
        /// Builds one column per case-insensitive name across both sources, then fills the
        /// test-derived flags from the manifest.
        /// </summary>
        private Models.Node SynchronizeManifestCatalogNode(ParserModels.Node manifestNode, ParserModels.Node catalogNode)
        {
            var manifestColumns = manifestNode.GetColumns();
            var catalogColumns = catalogNode != null ? catalogNode.GetColumns() : new List<ParserModels.Column>();

            List<string> manifestColumnNames = manifestColumns.Select(x => x.Name).ToList();
            manifestColumnNames.AddRange(catalogColumns.Select(x => x.Name).ToList()); //columns may exist only in catalog and not in manifest - we still need them on list
            // The first spelling seen is kept and manifest names come first: manifest [ID, Name]
            // plus catalog [id, amount] gives [ID, Name, amount].
            var columnNames = manifestColumnNames.Distinct(StringComparer.OrdinalIgnoreCase).ToList();

            List<Models.Column> columns = new List<Models.Column>();

            // Positions are renumbered from 1 in merged order, replacing any index set by the
            // Column constructors.
            int columnIndex = 1;

            foreach (var columnName in columnNames)
            {
                // Only the first case-insensitive match from each side is used if a list holds
                // names that differ only by case.
                var manifestColumn = manifestColumns.Where(col => col.Name.Equals(columnName, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                var catalogColumn = catalogColumns.Where(col => col.Name.Equals(columnName, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                var column = SynchronizeManifestCatalogColumn(manifestColumn, catalogColumn);

                // These manifest test lookups compare column names with exact, case-sensitive
                // equality, and when both sides exist column.Name is the catalog's spelling.
                column.Nullable = Manifest.IsColumnNullable(manifestNode.unique_id, column.Name);
                column.IsUnique = Manifest.IsColumnUnique(manifestNode.unique_id, column.Name);
                column.AcceptedValues = Manifest.GetNodeAcceptedValues(manifestNode.unique_id, column.Name);
                column.Index = columnIndex++;

                columns.Add(column);
            }

            if (catalogNode == null)
            {
                return new Models.Node(manifestNode, columns);
            }
            return new Models.Node(manifestNode, catalogNode, columns);
        }

        /// <summary>
        /// Output keeps manifest order and length; catalogNodes may be null.
        /// </summary>
        private List<Models.Node> SynchronizeManifestCatalogNodes(List<ParserModels.Node> manifestNodes, List<ParserModels.Node> catalogNodes)
        {
            List<Models.Node> modelNodes = new List<Models.Node>();
            foreach (var manifestNode in manifestNodes)
            {
                ParserModels.Node catalogNode = null;
                if(catalogNodes != null)
                {
                    // Catalog nodes are matched here by database, schema and name ignoring case,
                    // not by unique id as in GetModelNode.
                    catalogNode = catalogNodes.Where(x => x.Database.Equals(manifestNode.Database, StringComparison.OrdinalIgnoreCase) && x.Schema.Equals(manifestNode.Schema, StringComparison.OrdinalIgnoreCase) && x.Name.Equals(manifestNode.Name, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                }

                Models.Node node = SynchronizeManifestCatalogNode(manifestNode, catalogNode);

                modelNodes.Add(node);
            }
            return modelNodes;
        }
    }
}
