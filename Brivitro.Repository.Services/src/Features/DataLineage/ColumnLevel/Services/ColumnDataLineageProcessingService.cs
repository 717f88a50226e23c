/*
 * Turns the flat rows of a column lineage query into graph pieces: ports (columns), object nodes,
 * database group nodes and links. Every key is built by ColumnDataLineageTools from an id, a type,
 * the flow direction and a flag that is the negation of whether the row's object (or database)
 * equals the processed one. The same arguments are used wherever a key is referenced, so links,
 * ports, nodes and groups line up. Each list is deduplicated by key (links by Equals), so the
 * first row that mentions an element decides its attributes. GetNodes calls GetColumns itself,
 * while GetGroups is called separately and its result is appended to the nodes by the caller.
 */
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Brivitro.Repository.Services.Features.DataLineage.ColumnLevel.DTO;
using Brivitro.Repository.Services.Features.DataLineage.ColumnLevel.Interfaces;
using Brivitro.Repository.Services.Features.DataLineage.ColumnLevel.Tools;
using Brivitro.Repository.Services.Tools;
using System;
using System.Linq;
using System.Collections.Generic;
using Brivitro.Application.Common.Tools;

namespace Brivitro.Repository.Services.Features.DataLineage.ColumnLevel.Services
{
    /// <summary>
    /// Transforms the query data to a data understood by a UI graph tool, the service returns list of node DTOs and the list of link DTOs
    /// </summary>
    public class ColumnDataLineageProcessingService : IColumnDataLineageProcessingService
    {
        /// <summary>
        /// Emits one link per row, from the inflow column on the inflow object to the outflow
        /// column on the outflow object; a row producing an identical link is skipped. Null or
        /// empty input yields an empty list.
        /// </summary>
        public IEnumerable<ColumnDataLineageLinkDTO> GetLinks(ColumnLineageProcessedModel processedObject,
            IEnumerable<ColumnDataLineageResult> data)
        {
            List<ColumnDataLineageLinkDTO> result = new List<ColumnDataLineageLinkDTO>();
            if (data == null || data.Count() == 0)
            {
                return result;
            }

            foreach (var row in data)
            {
                // Both column ids are read with .Value, so each row is expected to carry an inflow
                // and an outflow column id; a null one throws InvalidOperationException.
                var link = new ColumnDataLineageLinkDTO(
                    from: ColumnDataLineageTools.GetNodeKey(row.InflowObjectId, row.InflowObjectType, FlowDirection.Inflow, !IsCurrentlyProcessedObject(processedObject, row.InflowObjectId, row.InflowObjectType)),
                    fromPort: ColumnDataLineageTools.GetPortKey(row.InflowColumnId!.Value, row.InflowColumnType, FlowDirection.Inflow, !IsCurrentlyProcessedObject(processedObject, row.InflowObjectId, row.InflowObjectType)),
                    to: ColumnDataLineageTools.GetNodeKey(row.OutflowObjectId, row.OutflowObjectType, FlowDirection.Outflow, !IsCurrentlyProcessedObject(processedObject, row.OutflowObjectId, row.OutflowObjectType)),
                    toPort: ColumnDataLineageTools.GetPortKey(row.OutflowColumnId!.Value, row.OutflowColumnType, FlowDirection.Outflow, !IsCurrentlyProcessedObject(processedObject, row.OutflowObjectId, row.OutflowObjectType)));

                // Linear search over the links built so far, using the link DTO's four-key Equals.
                if (!result.Any(x => x.Equals(link)))
                {
                    result.Add(link);
                }
            }

            return result;
        }

        /// <summary>
        /// Each row contributes up to two ports, one for its inflow column and one for its outflow
        /// column; a port key already present is not added again.
        /// </summary>
        public IEnumerable<DataLineageColumnDTO> GetColumns(ColumnLineageProcessedModel processedObject,
            IEnumerable<ColumnDataLineageResult> data)
        {
            List<DataLineageColumnDTO> result = new List<DataLineageColumnDTO>();
            if (data == null || data.Count() == 0)
            {
                return result;
            }

            foreach (var row in data)
            {
                // A null column id becomes 0 through GetValueOrDefault.
                SetPort(result, row.InflowColumnId.GetValueOrDefault(), row.InflowColumnType, row.InflowColumnName, row.InflowObjectId, row.InflowObjectType, FlowDirection.Inflow, processedObject);
                SetPort(result, row.OutflowColumnId.GetValueOrDefault(), row.OutflowColumnType, row.OutflowColumnName, row.OutflowObjectId, row.OutflowObjectType, FlowDirection.Outflow, processedObject);
            }

            return result;
        }

        public IEnumerable<ColumnDataLineageNodeDTO> GetNodes(ColumnLineageProcessedModel processedObject, ColumnLineageProcessedModel processedDatabase,
            IEnumerable<ColumnDataLineageResult> data)
        {
            List<ColumnDataLineageNodeDTO> result = new List<ColumnDataLineageNodeDTO>();
            if (data == null || data.Count() == 0)
            {
                return result;
            }
            // Computed once for all rows; each node receives a deferred Where over this list, so
            // its ItemArray is filtered only when enumerated.
            IEnumerable<DataLineageColumnDTO> allColumns = GetColumns(processedObject, data);
            foreach (var row in data)
            {
                bool isInflowCurrentlyProcessedObject = IsCurrentlyProcessedObject(processedObject, row.InflowObjectId, row.InflowObjectType);
                var inflowKey = ColumnDataLineageTools.GetNodeKey(row.InflowObjectId, row.InflowObjectType, FlowDirection.Inflow, !isInflowCurrentlyProcessedObject);
                // The group key is flagged against the processed database rather than the
                // processed object, with the same arguments SetGroup uses, so the node's Group
                // matches the Key of its group node.
                var inflowGroupKey = ColumnDataLineageTools.GetGroupKey(row.InflowDatabaseId, FlowDirection.Inflow, !IsCurrentlyProcessedObject(processedDatabase, row.InflowDatabaseId, "DATABASE"));
                SetNode(result, inflowKey,
                    row.InflowObjectId, row.InflowObjectType, row.InflowObjectSubtype, row.InflowObjectName, row.InflowColumnTitle,
                    row.InflowObjectSchema, row.InflowObjectShowSchema, row.InflowObjectShowSchemaOverride,
                    allColumns?.Where(x => x.NodeKey.Equals(inflowKey)),
                    inflowGroupKey);

                bool isOutflowCurrentlyProcessedObject = IsCurrentlyProcessedObject(processedObject, row.OutflowObjectId, row.OutflowObjectType);
                var outflowKey = ColumnDataLineageTools.GetNodeKey(row.OutflowObjectId, row.OutflowObjectType, FlowDirection.Outflow, !isOutflowCurrentlyProcessedObject);
                var outflowGroupKey = ColumnDataLineageTools.GetGroupKey(row.OutflowDatabaseId, FlowDirection.Outflow, !IsCurrentlyProcessedObject(processedDatabase, row.OutflowDatabaseId, "DATABASE"));
                SetNode(result, outflowKey,
                    row.OutflowObjectId, row.OutflowObjectType, row.OutflowObjectSubtype, row.OutflowObjectName, row.OutflowColumnTitle,
                    row.OutflowObjectSchema, row.OutflowObjectShowSchema, row.OutflowObjectShowSchemaOverride,
                    allColumns?.Where(x => x.NodeKey.Equals(outflowKey)),
                    outflowGroupKey);
            }

            return result;
        }

        /// <summary>
        /// Group nodes are deduplicated by key, which depends on the database id, the flow
        /// direction and the processed-database flag.
        /// </summary>
        public IEnumerable<ColumnDataLineageNodeDTO> GetGroups(ColumnLineageProcessedModel processedDatabase,
           IEnumerable<ColumnDataLineageResult> data)
        {
            List<ColumnDataLineageNodeDTO> result = new List<ColumnDataLineageNodeDTO>();
            foreach (var row in data)
            {
                SetGroup(result, row.InflowDatabaseId, row.InflowDatabaseTitle, row.InflowDatabaseType, FlowDirection.Inflow, processedDatabase);
                SetGroup(result, row.OutflowDatabaseId, row.OutflowDatabaseTitle, row.OutflowDatabaseType, FlowDirection.Outflow, processedDatabase);
            }

            return result;
        }

        private void SetGroup(List<ColumnDataLineageNodeDTO> result, int databaseId, string title, string databaseType, FlowDirection flowDirection, ColumnLineageProcessedModel processedDatabase)
        {
            var key = ColumnDataLineageTools.GetGroupKey(databaseId, flowDirection, !IsCurrentlyProcessedObject(processedDatabase, databaseId, "DATABASE"));
            if (!result.Any(x => x.Key.Equals(key)))
            {
                // DbmsService.GetDbms maps the database type string to the value stored as the
                // group's ObjectType.
                result.Add(new ColumnDataLineageNodeDTO(key, databaseId, title, DbmsService.GetDbms(databaseType)));
            }
        }

        private void SetPort(List<DataLineageColumnDTO> ports, int columnId, string columnType, string columnName, int objectId, string objectType, FlowDirection flowDirection, ColumnLineageProcessedModel processedObject)
        {
            // The node key computed below uses the same object, direction and flag as GetNodes, so
            // each port's NodeKey equals the Key of the node that owns it.
            var key = ColumnDataLineageTools.GetPortKey(columnId, columnType, flowDirection, !IsCurrentlyProcessedObject(processedObject, objectId, objectType));
            if (!ports.Any(x => x.Key.Equals(key)))
            {
                ports.Add(new DataLineageColumnDTO(key, columnId, TypeService.GetType(columnType, columnType), columnName, ColumnDataLineageTools.GetNodeKey(objectId, objectType, flowDirection, !IsCurrentlyProcessedObject(processedObject, objectId, objectType))));
            }
        }

        private void SetNode(List<ColumnDataLineageNodeDTO> nodes, string key,
            int objectId, string objectType, string objectSubtype, string objectName, string objectTitle,
            string objectSchema, bool showSchema, bool? showSchemaOverride,
            IEnumerable<DataLineageColumnDTO> columns, string groupKey)
        {
            // Later rows with the same key are ignored, so the first row's name, schema and type
            // settings are kept.
            if (!nodes.Any(x => x.Key.Equals(key)))
            {
                // Resolved by ShowSchemaService from the object's flag and its optional override,
                // then passed to DisplayNameHelper along with schema, name and title.
                var objectShowSchema = ShowSchemaService.GetShowSchema(showSchema, showSchemaOverride);
                nodes.Add(new ColumnDataLineageNodeDTO(
                    key: key,
                    id: objectId,
                    objectType: ClassService.GetClass(objectType),
                    objectSubtype: TypeService.GetType(objectType, objectSubtype),
                    displayName: DisplayNameHelper.GetDisplayName(objectSchema, objectName, objectTitle, objectShowSchema),
                    fields: columns,
                    group: groupKey
                ));
            }
        }

        /// <summary>
        /// Wraps the id and type in a new ColumnLineageProcessedModel and compares it with the
        /// given model through that model's Equals; also called with type DATABASE to test against
        /// the processed database.
        /// </summary>
        private bool IsCurrentlyProcessedObject(ColumnLineageProcessedModel processedObject, int nodeId, string nodeType)
        {

            return processedObject.Equals(new ColumnLineageProcessedModel(
                nodeId,
                nodeType));
        }
    }
}
