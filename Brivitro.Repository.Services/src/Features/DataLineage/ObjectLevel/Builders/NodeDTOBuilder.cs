/*
 * Turns lineage rows into NodeDTOs for the client diagram. BuildGroupNode makes a database group
 * node, and Build makes an object node whose Group key is computed the same way as that group's
 * Key, which ties the object to its group. Each call replaces the stored result and returns the
 * new node.
 */
using Brivitro.Application.Common.Tools;
using Brivitro.Application.Features.DataLineage.Creators;
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using Brivitro.Repository.Services.Features.DataLineage.CommonDTO;
using Brivitro.Repository.Services.Features.DataLineage.ObjectLevel.DTO;
using Brivitro.Repository.Services.Tools;


namespace Brivitro.Repository.Services.Features.DataLineage.ObjectLevel.Builders;

/// <summary>
/// Node is element of diagram (graph), that is created in client side
/// </summary>
public class NodeDTOBuilder
{
    private NodeDTO result;
    public NodeDTO BuildGroupNode(string databaseTitle, int databaseId, Persistence.Common.Models.ValueNameDTO databaseClass,Persistence.Common.Models.ValueNameDTO objectType)
    {
        // The Key uses GetKey(databaseTitle, databaseId), the same call Build uses for Group, so
        // both must be given matching title and id.
        result = new NodeDTO()
        {
            IsGroup = true,
            DisplayName = databaseTitle,
            Key = DataLineageKeyCreator.GetKey(databaseTitle,databaseId),
            ObjectClass = databaseClass,
            ObjectId = databaseId,
            ObjectType = objectType
        };
        return result;
    }

    public NodeDTO Build(DataLineageDiagramDataResult data, bool showSchema, bool isCurrentObject)
    {
        // Source.ToLower() throws if data.Source is null, and HasInflow and HasOutflow stay false
        // here.
        result = new NodeDTO()
        {
            IsGroup = false,
            DisplayName = DisplayNameHelper.GetDisplayName(data.Schema, data.Name, data.Title, showSchema),
            Key = DataLineageKeyCreator.GetKey(data.Name, data.ObjectId),
            Group = DataLineageKeyCreator.GetKey(data.DatabaseTitle,data.DatabaseId),
            IsCurrentObject = isCurrentObject,
            ObjectId = data.ObjectId,
            Icon = new IconDTO()
            {
                Source = data.Source.ToLower(),
                Type = data.ObjectType
            },
            ObjectType = TypeService.GetType(data.ObjectClass, data.Type),
            ObjectClass = ClassService.GetClass(data.ObjectClass),
            Source = SourceService.GetSource(data.Source)
        };
        return result;
    }
}
