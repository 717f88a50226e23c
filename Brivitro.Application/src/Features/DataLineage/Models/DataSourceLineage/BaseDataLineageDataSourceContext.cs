/*
 * Groups the child objects of one database data source by object type for the lineage diagram.
 * SetDataSourceId must run first, since both the parent filter and each group key use
 * Object.ObjectId. Children arrive either as object ids with types or as linked-object pairs, from
 * which only ends whose parent id is this data source are kept. Repeated calls merge into the
 * existing groups without duplicate ids. After each merge the total child count is checked against
 * MAX_GROUP_PORT_COUNT; above it GetVisibleChildren returns nothing, while GetFlowChildren still
 * returns every child.
 */
using Brivitro.Application.Features.DataLineage.Creators;
using Brivitro.Application.Features.DataLineage.Tools;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Features.DataLineage.Models.DataSourceLineage;

public class BaseDataLineageDataSourceContext
{
    public ObjectIdWithType Object { get; private set; }
    public bool HasMoreChildrenThanLimit { get; private set; }
    /// <summary>
    /// Maps an object type to its distinct child ids and a group key made of the data source key,
    /// an underscore and the type.
    /// </summary>
    public Dictionary<string, ChildrenByObjectTypeProperties> ChildrenByObjectType { get; private init; } = new();
    private readonly string databaseType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Database);

    public class ChildrenByObjectTypeProperties
    {
        public List<int> ObjectIds { get; set; }
        public string Key { get; set; }
    }

    public BaseDataLineageDataSourceContext SetDataSourceId(int dataSourceId)
    {
        Object = new ObjectIdWithType(dataSourceId, databaseType);
        return this;
    }

    public BaseDataLineageDataSourceContext SetChildrenByObjectType(IEnumerable<DataLineageLinkedObjects> linkedChildren)
    {
        var children = GetChildren(linkedChildren);

        return SetChildrenByObjectType(children);
    }
    public BaseDataLineageDataSourceContext SetChildrenByObjectType(IEnumerable<ObjectIdWithType> children)
    {
        var childrenByObjectType = children.GroupBy(obj => obj.ObjectType);

        foreach (var childrenByType in childrenByObjectType)
        {
            var objectIds = childrenByType
                .Select(obj => obj.ObjectId)
                .Distinct()
                .ToList();

            // A type already present has its ids merged and deduplicated; its Key keeps the value
            // from when the group was first built.
            if (ChildrenByObjectType.ContainsKey(childrenByType.Key))
            {
                ChildrenByObjectType[childrenByType.Key].ObjectIds = ChildrenByObjectType[childrenByType.Key].ObjectIds
                    .Concat(objectIds)
                    .Distinct()
                    .ToList();
                continue;
            }

            var childrenProperties = new ChildrenByObjectTypeProperties
            {
                ObjectIds = objectIds,
                Key = $"{DataLineageKeyCreator.GetKey(databaseType, Object.ObjectId)}_{childrenByType.Key}"
            };

            ChildrenByObjectType.Add(childrenByType.Key, childrenProperties);
        }

        // Recomputed after every merge, so the flag covers all children added so far.
        SetHasMoreChildrenThanLimit();

        return this;
    }

    public IList<ObjectIdWithType> GetVisibleChildren()
    {
        if (HasMoreChildrenThanLimit)
        {
            return new List<ObjectIdWithType>();
        }

        return GetFlowChildren();
    }

    public IList<ObjectIdWithType> GetFlowChildren()
    {
        return ChildrenByObjectType
            .SelectMany(objectTypeGroup => objectTypeGroup.Value.ObjectIds
                    .Select(objId => new ObjectIdWithType(objId, objectTypeGroup.Key)))
            .ToList();
    }

    private IList<ObjectIdWithType> GetChildren(IEnumerable<DataLineageLinkedObjects> linkedObjects)
    {
        // Both ends of every link are candidates, so a link inside this data source contributes
        // both of its ends.
        var childObjectsInForLinks = linkedObjects
            .Select(linkedObject => linkedObject.From)
            .Concat(linkedObjects.Select(linkedObject => linkedObject.To));

        return childObjectsInForLinks
            .Where(linkedObject => linkedObject.Parent.ObjectId == Object.ObjectId)
            .Select(linkedObject => linkedObject.Object)
            .Distinct()
            .ToList();
    }

    private void SetHasMoreChildrenThanLimit()
    {
        // Counts ids across all types together: with a limit of N, exactly N ids keeps the flag
        // false and N + 1 sets it.
        HasMoreChildrenThanLimit = ChildrenByObjectType
            .SelectMany(dct => dct.Value.ObjectIds)
            .Count() > DataLineageConfigurations.MAX_GROUP_PORT_COUNT;
    }
}
