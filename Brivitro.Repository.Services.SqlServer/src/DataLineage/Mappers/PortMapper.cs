/*
 * Turns column-level lineage records into port lists grouped by lineage object and flow direction.
 * Each record is split into an IN entry for its inflow object and an OUT entry for its outflow
 * object. An entry is kept only when the port links reference the matching column key. Entries are
 * then merged per object key and direction, and each gets its candidate elements attached. Every
 * element is marked linked or not before ElementParentCollector and PortHierarchyBuilder turn the
 * set into ports. The context variant also merges both directions of the queried object into one
 * deduplicated port list stored under that object's own key.
 */
using Brivitro.Application.Features.DataLineage.Creators;
using Brivitro.Application.Features.DataLineage.Models;
using Brivitro.Helpers.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.LinkedAssetsQueryMappings;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Repository.Services.Features.DataLineage.ObjectLevel.Models;
using Brivitro.Repository.Services.SqlServer.Features.DataLineage.Utils;
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.SqlServer.Features.DataLineage.Mappers
{
    public static partial class PortMapper
    {
        /// <summary>
        /// Builds the per-direction dictionary plus a port list for the queried object itself. The
        /// flows are computed once and shared by both steps, so the context ports come from the
        /// same element set.
        /// </summary>
        public static PortDictionaries<DataLineagePort> MapToPortDictionaryWithContextObject(
            IList<DataColumnsFlows> elementFlows,
            IList<BaseAssetQueryModel> allContextElements,
            IList<DataLineagePortLink> portLinks,
            GetObjectDataLineageBaseQuery query)
        {
            IList<ElementFlows> flows = MapFlowsToElements(elementFlows, allContextElements, portLinks, query.ExcludeNoneLinkedElements);
            var portFlowDictionary = BuildPortDictionary(flows);
            var (contextElementKey, contextPorts) = BuildContextPortDictionary(flows, query);

            // The context key comes from query.ObjectTypeAsString and query.ObjectId, so it
            // matches an ObjectKey only when the queried object appears as an inflow or outflow
            // object; otherwise the list added here is built from no elements.
            portFlowDictionary.ContextObjectPorts.Add(contextElementKey, contextPorts);
            return portFlowDictionary;
        }

        public static PortDictionaries<DataLineagePort> MapToPortDictionary(
            IList<DataColumnsFlows> elementFlows,
            IList<BaseAssetQueryModel> allContextElements,
            IList<DataLineagePortLink> portLinks,
            bool excludeNoneLinkedElements)
        {
            // Same mapping without the merged context-object entry.
            return BuildPortDictionary(MapFlowsToElements(elementFlows, allContextElements, portLinks, excludeNoneLinkedElements));
        }

        private static PortDictionaries<DataLineagePort> BuildPortDictionary(IList<ElementFlows> elementFlows)
        {
            PortDictionaries<DataLineagePort> flowPortDictionary = new();

            foreach (var elementFlow in elementFlows)
            {
                // An element counts as linked when some flow column of this entry has the same
                // ObjectId and ObjectType; an element that matches on id alone does not.
                List<DataLineagePort> ports = BuildPorts(elementFlow.Elements, (el) => elementFlow.FlowElements.Any(flowEl => el.ObjectId == flowEl.ObjectId && el.ObjectType == flowEl.ObjectType));

                (FlowDirectionEnum.Direction, string) key = new(elementFlow.Direction, elementFlow.ObjectKey);
                // Each (Direction, ObjectKey) pair occurs once here, because
                // GetContextElementFlows groups on exactly that pair.
                flowPortDictionary.FlowPorts.Add(key, ports);
            }

            return flowPortDictionary;
        }

        private static (string, List<DataLineagePort>) BuildContextPortDictionary(IList<ElementFlows> elementFlows, GetObjectDataLineageBaseQuery query)
        {
            string contextElementKey = DataLineageKeyCreator.GetKey(query.ObjectTypeAsString, query.ObjectId);

            // Picks up both the IN and the OUT entry of the queried object, when present.
            List<ElementFlows> contextElementFlow = elementFlows.Where(elementFlow => elementFlow.ObjectKey == contextElementKey).ToList();

            // Deduplicating on ObjectId and ObjectType stops an element carried by both the IN and
            // OUT entries from producing two ports; flow columns are deduplicated the same way.
            List<BaseAssetQueryModel> contextElements = contextElementFlow.SelectMany(ctx => ctx.Elements).DistinctBy(el => new { el.ObjectId, el.ObjectType }).ToList();
            List<ILink> contextFlows = contextElementFlow.SelectMany(ctx => ctx.FlowElements).DistinctBy(el => new { el.ObjectId, el.ObjectType }).ToList();

            List<DataLineagePort> contextPorts = BuildPorts(contextElements, (el) => contextFlows.Any(flowEl => el.ObjectId == flowEl.ObjectId && el.ObjectType == flowEl.ObjectType)).ToList();

            return (contextElementKey, contextPorts);
        }

        /// <summary>
        /// Fills elementsDictionary through ElementParentCollector, passing each element with its
        /// own linked flag, then hands the whole dictionary to PortHierarchyBuilder. The predicate
        /// is evaluated once per element.
        /// </summary>
        private static List<DataLineagePort> BuildPorts(IList<BaseAssetQueryModel> elements, Func<BaseAssetQueryModel, bool> hasLinkCalculateFn)
        {
            Dictionary<BaseAssetQueryModel, bool> elementsDictionary = new();

            elements.ForEach(el =>
            {
                ElementParentCollector.Build(el, elements, elementsDictionary, hasLinkCalculateFn.Invoke(el));
            });
            return PortHierarchyBuilder.Build(elementsDictionary);
        }

        private static IList<ElementFlows> MapFlowsToElements(IList<DataColumnsFlows> dataColumnsFlows, IList<BaseAssetQueryModel> elements, IList<DataLineagePortLink> portLinks, bool excludeNoneLinkedElements)
        {
            // With no lineage records or no port links nothing can be kept, so the flow dictionary
            // stays empty and the context variant adds an empty list under its key.
            if (dataColumnsFlows.IsNullOrEmpty() || portLinks.IsNullOrEmpty())
            {
                return new List<ElementFlows>();
            }

            var elementFlows = GetContextElementFlows(dataColumnsFlows, portLinks);

            // The flow columns of every object and direction are passed together, so the element
            // lookup receives the full set of linked columns at once.
            var flowElements = elementFlows.SelectMany(flow => flow.FlowElements).ToList();
            var elementsDictionary = GetElementsDictionary(elements, flowElements, excludeNoneLinkedElements);

            foreach (ElementFlows flow in elementFlows)
            {
                // Entries whose object key has no looked-up elements keep the empty Elements
                // default.
                if(elementsDictionary.TryGetValue(flow.ObjectKey, out var selectedElements))
                {
                    flow.SetElements(selectedElements);
                }
            }

            return elementFlows.ToList();
        }

        private static IList<ElementFlows> GetContextElementFlows(IList<DataColumnsFlows> dataColumnsFlows, IList<DataLineagePortLink> portLinks)
        {
            return dataColumnsFlows
                .SelectMany(dcf =>
                {
                    // When this flag is set, a side is kept only if one port link joins this
                    // record's inflow column key to its outflow column key, as checked in
                    // GetInflowElement and GetOutflowElement.
                    bool isSelfReferenced = SelfReferencedElementCollector.GetIsSelfReferencedAndContextIsProcessor(dcf);

                    // A record with a null InflowColumnId or OutflowColumnId yields no flows, as
                    // GetInflowElement and GetOutflowElement would reject it anyway.
                    if (dcf.InflowColumnId == null || dcf.OutflowColumnId == null)
                    {
                        return new List<ElementFlows>();
                    }

                    string inflowPortKey = DataLineageKeyCreator.GetKey(dcf.InflowColumnType, dcf.InflowColumnId.Value);
                    string outflowPortKey = DataLineageKeyCreator.GetKey(dcf.OutflowColumnType, dcf.OutflowColumnId.Value);

                    List<ElementFlows> elementFlows = new();

                    // Example: for a record whose inflow column is type T with id 5, an IN entry
                    // for the Inflow object carrying column 5 is added only when some link starts
                    // at the key of (T, 5). The OUT entry for the outflow column likewise needs a
                    // link ending at that column's key.
                    if (portLinks.Any(pl => pl.PortIdFrom == inflowPortKey) && GetInflowElement(dcf, isSelfReferenced, portLinks, out ElementFlows inflowElementFlow))
                    {
                        elementFlows.Add(inflowElementFlow!);
                    }

                    if (portLinks.Any(pl => pl.PortIdTo == outflowPortKey) && GetOutflowElement(dcf, isSelfReferenced, portLinks, out ElementFlows outflowElementFlos))
                    {
                        elementFlows.Add(outflowElementFlos!);
                    }

                    // Records that touch the same object in the same direction are merged below by
                    // concatenating their flow columns; duplicate columns are not removed at this
                    // step.
                    return elementFlows;
                }).GroupBy(elementFlow => (elementFlow.ObjectKey, elementFlow.Direction))
                .Select(gr => new ElementFlows
                {
                    ObjectKey = gr.Key.ObjectKey,
                    Direction = gr.Key.Direction,
                    FlowElements = gr.SelectMany(elementFlow => elementFlow.FlowElements).ToList()
                }).ToList();
        }

        private static bool GetInflowElement(DataColumnsFlows inflowElement, bool isSelfReferenced, IList<DataLineagePortLink> portLinks, out ElementFlows? flow)
        {
            // Both object sides and both column ids are required. The inflow object gives the
            // entry key, and only the inflow column becomes its flow element.
            if (inflowElement.Inflow is null || inflowElement.Outflow is null || inflowElement.InflowColumnId == null || inflowElement.OutflowColumnId == null)
            {
                flow = null;
                return false;
            }

            string objectKey = DataLineageKeyCreator.GetKey(inflowElement.Inflow.ObjectType, inflowElement.Inflow.ObjectId);

            string inflowPortKey = DataLineageKeyCreator.GetKey(inflowElement.InflowColumnType, inflowElement.InflowColumnId.Value);
            string outflowPortKey = DataLineageKeyCreator.GetKey(inflowElement.OutflowColumnType, inflowElement.OutflowColumnId.Value);

            ElementFlows inflow = new()
            {
                Direction = FlowDirectionEnum.Direction.IN,
                ObjectKey = objectKey,
                FlowElements = new List<ILink>(1)
                {
                    new ObjectIdWithType(inflowElement.InflowColumnId.Value, inflowElement.InflowColumnType)
                }
            };
            flow = inflow;

            // A record that is not self-referenced always passes once the nulls are ruled out. A
            // self-referenced one needs a link from exactly this inflow column key to this outflow
            // column key.
            return !isSelfReferenced || portLinks.Any(pl => pl.PortIdFrom == inflowPortKey && pl.PortIdTo == outflowPortKey);
        }

        private static bool GetOutflowElement(DataColumnsFlows outflowElement, bool isSelfReferenced, IList<DataLineagePortLink> portLinks, out ElementFlows? flow)
        {
            if (outflowElement.Inflow is null || outflowElement.Outflow is null || outflowElement.InflowColumnId == null || outflowElement.OutflowColumnId == null)
            {
                flow = null;
                return false;
            }

            // Mirror of GetInflowElement: the entry is keyed by the Outflow object, carries the
            // outflow column and has direction OUT.
            string objectKey = DataLineageKeyCreator.GetKey(outflowElement.Outflow.ObjectType, outflowElement.Outflow.ObjectId);

            string inflowPortKey = DataLineageKeyCreator.GetKey(outflowElement.InflowColumnType, outflowElement.InflowColumnId.Value);
            string outflowPortKey = DataLineageKeyCreator.GetKey(outflowElement.OutflowColumnType, outflowElement.OutflowColumnId.Value);

            ElementFlows outflow = new()
            {
                Direction = FlowDirectionEnum.Direction.OUT,
                ObjectKey = objectKey,
                FlowElements = new List<ILink>(1)
                {
                    new ObjectIdWithType(outflowElement.OutflowColumnId.Value, outflowElement.OutflowColumnType)
                }
            };
            flow = outflow;

            // Uses the same self-reference condition as the inflow side, so for one record both
            // sides pass or fail this check together.
            return !isSelfReferenced || portLinks.Any(pl => pl.PortIdTo == outflowPortKey && pl.PortIdFrom == inflowPortKey);
        }

        /// <summary>
        /// Recurses upward through ParentObjectId lookups in allElements. The walk stops at an
        /// element without a parent id, or one whose parent is not in the list, and that element is
        /// still returned.
        /// </summary>
        private static IEnumerable<BaseAssetQueryModel> FindParents(BaseAssetQueryModel element, IList<BaseAssetQueryModel> allElements)
        {
            if (!element.ParentObjectId.HasValue)
            {
                return [element];
            }

            BaseAssetQueryModel? foundParent = FindParent(element, allElements);

            if (foundParent == null)
            {
                return [element];
            }

            if (!foundParent.ParentObjectId.HasValue)
            {
                return [element, foundParent];
            }

            return FindParents(foundParent, allElements).Append(element);
        }

        private static BaseAssetQueryModel? FindParent(BaseAssetQueryModel element, IList<BaseAssetQueryModel> allElements)
        {
            // Matches on ObjectId alone, not ObjectType, and takes the first match, so a parent id
            // shared by objects of different types resolves to whichever comes first.
            return allElements.FirstOrDefault(el => el.ObjectId == element.ParentObjectId);
        }

        /// <summary>
        /// Holds one lineage object and direction. FlowElements lists the linked columns taken from
        /// the records, and Elements holds the candidate columns attached later by
        /// MapFlowsToElements.
        /// </summary>
        private class ElementFlows
        {
            public FlowDirectionEnum.Direction Direction { get; init; }
            public string ObjectKey { get; init; }
            public IList<ILink> FlowElements { get; init; }
            public IList<BaseAssetQueryModel> Elements { get; private set; } = [];

            public void SetElements(IList<BaseAssetQueryModel> elements)
            {
                // A null list is ignored, so Elements keeps its previous value and never becomes
                // null.
                if (elements == null)
                {
                    return;
                }
                Elements = elements;
            }
        }
    }
}
