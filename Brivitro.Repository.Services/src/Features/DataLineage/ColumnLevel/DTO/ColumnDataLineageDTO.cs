/*
 * Shapes the column-level lineage graph sent to the UI as a node list (object nodes with their
 * columns as ports, plus database group nodes) and a link list joining a port on one node to a
 * port on another. Nodes, columns and links refer to each other only by string keys: a column's
 * NodeKey matches its node's Key, a node's Group matches a group node's Key, and a link's From/To
 * and FromPort/ToPort hold node and column keys.
 */
using System.Collections.Generic;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.Services.Features.DataLineage.CommonDTO;

namespace Brivitro.Repository.Services.Features.DataLineage.ColumnLevel.DTO
{
    public class ColumnDataLineageDTO
    {
        public IEnumerable<ColumnDataLineageNodeDTO> Nodes { get; set; }
        public IEnumerable<ColumnDataLineageLinkDTO> Links { get; set; }

        public ColumnDataLineageDTO(IEnumerable<ColumnDataLineageNodeDTO> nodes, IEnumerable<ColumnDataLineageLinkDTO> links)
        {
            this.Nodes = nodes;
            this.Links = links;
        }
    }

    public class ColumnDataLineageNodeDTO
    {
        public string Key { get; private set; }
        public int ObjectId { get; private set; }
        public ValueNameDTO ObjectClass { get; private set; }
        public ValueNameDTO ObjectType { get; private set; }
        public string DisplayName { get; private set; }
        /// <summary>
        /// Columns shown as this node's ports; the processing service assigns a deferred filter
        /// over its column list, so it is evaluated when read.
        /// </summary>
        public IEnumerable<DataLineageColumnDTO> ItemArray { get; set; }
        public IconDTO Icon { get; private set; }
        public string Group { get; set; }
        public bool IsGroup { get; set; }

        /// <summary>
        /// Builds an object node: objectType fills ObjectClass, objectSubtype fills ObjectType, and
        /// the icon type is read from objectSubtype.Value, so objectSubtype must be non-null.
        /// </summary>
        public ColumnDataLineageNodeDTO(string key, int id, ValueNameDTO objectType, ValueNameDTO objectSubtype, string displayName,
            IEnumerable<DataLineageColumnDTO> fields, string group)
        {
            this.Key = key;
            this.ObjectId = id;
            this.ObjectClass = objectType;
            this.ObjectType = objectSubtype;
            this.DisplayName = displayName;
            this.ItemArray = fields;
            this.Icon = new IconDTO() { Type = objectSubtype.Value };
            this.Group = group;
            this.IsGroup = false;
        }

        /// <summary>
        /// Builds a database group node: IsGroup is true, Group is empty, and ObjectClass,
        /// ItemArray and Icon stay null.
        /// </summary>
        public ColumnDataLineageNodeDTO(string key, int id, string displayName, ValueNameDTO databaseType)
        {
            this.Key = key;
            this.ObjectId = id;
            this.DisplayName = displayName;
            this.IsGroup = true;
            this.Group = string.Empty;
            this.ObjectType = databaseType;
        }
    }

    public class DataLineageColumnDTO
    {
        public string Key { get; set; }
        public int Id { get; set; }
        public ValueNameDTO ObjectType { get; set; }
        public string Name { get; set; }
        public string NodeKey { get; set; }
        public IconDTO Icon { get; private set; }

        /// <summary>
        /// The icon type is read from objectType.Value, so objectType must be non-null.
        /// </summary>
        public DataLineageColumnDTO(string key, int id, ValueNameDTO objectType, string name, string nodeKey)
        {
            this.Key = key;
            this.Id = id;
            this.ObjectType = objectType;
            this.Name = name;
            this.NodeKey = nodeKey;
            this.Icon = new IconDTO() { Type = objectType.Value };
        }
    }

    public class ColumnDataLineageLinkDTO
    {
        public string From { get; set; }
        public string FromPort { get; set; }
        public string To { get; set; }
        public string ToPort { get; set; }

        public ColumnDataLineageLinkDTO(string from, string fromPort, string to, string toPort)
        {
            this.From = from;
            this.FromPort = fromPort;
            this.To = to;
            this.ToPort = toPort;
        }

        /// <summary>
        /// Two links are equal when all four keys match by string equality; the processing service
        /// relies on this to drop duplicate links.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as ColumnDataLineageLinkDTO;
            return other != null
                && this.From.Equals(other.From)
                && this.FromPort.Equals(other.FromPort)
                && this.To.Equals(other.To)
                && this.ToPort.Equals(other.ToPort);
        }
    }
}
