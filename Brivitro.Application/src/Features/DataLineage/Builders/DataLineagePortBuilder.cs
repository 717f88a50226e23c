/*
 * Builds a DataLineagePort through chained setters on one instance, which Build returns. A port is
 * either a group port standing for all children of one object type, or a port for a single asset.
 * A group port gets a class, a type name and a count from the object type string. An asset port
 * looks up the asset by id and type in a supplied list and maps its name, class, type, source and
 * status through the shared services. When a setter's input can't be resolved, the setter leaves
 * Object unset.
 */
using Brivitro.Application.Common.Models;
using Brivitro.Application.Common.Tools;
using Brivitro.Application.Features.DataLineage.Creators;
using Brivitro.Application.Features.DataLineage.Models;
using Brivitro.Helpers.Extensions;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Features.DataLineage.Builders;

public class DataLineagePortBuilder
{
    /// <summary>
    /// The count at which the singular type name is used instead of the menu name.
    /// </summary>
    private const int SINGLE_OBJECT_TYPE_NAME_COUNT = 1;
    private readonly DataLineagePort model = new();

    public DataLineagePort Build()
    {
        return model;
    }

    // NOTE: used when port has children
    public DataLineagePortBuilder SetChildren(IEnumerable<DataLineagePort> children)
    {
        // Children are ordered by display name, and ones without an Object are allowed. A null
        // input gives an empty list rather than null.
        model.Children = children?
            .OrderBy(child => child.Object?.DisplayName)
            .Distinct()
            .ToList() ?? [];
        return this;
    }
    
    public DataLineagePortBuilder SetObject(string objectType, int count)
    {
        var type = SharedObjectTypeEnum.StringToType(objectType);

        // An object type the enum can't parse leaves both Object and Count unset.
        if (!type.HasValue)
        {
            return this;
        }

        var ObjClass = ClassService.GetClass(objectType);
        // For example, a count of 1 uses the single name, while 0, 2 or more use the menu name.
        var displayName = count == SINGLE_OBJECT_TYPE_NAME_COUNT
            ? SharedObjectTypeEnum.TypeToStringForSingle(type)
            : SharedObjectTypeEnum.TypeToStringForMenu(type);

        model.Count = count;
        model.Object = new LinkedAssetObjectDTO()
        {
            Type = ObjClass,
            DisplayName = displayName,
        };

        return this;
    }

    public DataLineagePortBuilder SetObject(ILink link, IList<BaseAssetModel> assets)
    {
        // When there are no assets to match against, the port keeps no Object, but it can still
        // get a port id and a link flag.
        if(assets.IsNullOrEmpty())
        {
            return this;
        }

        var linkedAsset = GetBaseAssetModel(link, assets);
        
        if(linkedAsset is null)
        {
            return this;
        }
        
        MapFromBaseAssetModel(linkedAsset);

        return this;
    }

    public DataLineagePortBuilder SetHasLink()
    {
        model.HasLink = true;
        return this;
    }
    
    public DataLineagePortBuilder SetIsObjectTypeGroup()
    {
        model.IsObjectTypeGroup = true;
        return this;
    }

    public DataLineagePortBuilder SetPortId(ILink link)
    {
        model.PortId = DataLineageKeyCreator.GetKey(link.ObjectType, link.ObjectId);        
        return this;
    }

    public DataLineagePortBuilder SetPortId(string key)
    {
        model.PortId = key;
        return this;
    }

    private BaseAssetModel GetBaseAssetModel(ILink link, IList<BaseAssetModel> assets)
    {
        // Both id and type must match, so an asset with the same id under another type is not
        // taken.
        return assets.FirstOrDefault(asset => asset.Id == link.ObjectId && asset.Type == link.ObjectType);
    }

    private void MapFromBaseAssetModel(BaseAssetModel linkedAsset)
    {
        model.Object = new LinkedAssetObjectDTO()
        {
            Id = linkedAsset.Id,
            DisplayName = DisplayNameTool.CreateDisplayName(linkedAsset.Schema, linkedAsset.Name,
                linkedAsset.Title, linkedAsset.ShowSchema),
            Type = ClassService.GetClass(linkedAsset.Type),
            SubType = TypeService.GetType(linkedAsset.Type, linkedAsset.SubType),
            Source = SourceService.GetSource(linkedAsset.Source),
            Status = StatusService.GetStatus(linkedAsset.Status)
        };
    }
}
