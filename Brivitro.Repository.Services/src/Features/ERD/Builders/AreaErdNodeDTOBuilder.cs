/*
 * Turns one stored ERD node into an AreaErdNodeDTO for a given area. Build runs Default, which
 * copies position, width, colour and the table's class and type, then JoinDatabaseObject and
 * JoinColumns, each of which adds data only when its flag is in the join array. Column rows are
 * taken from the area's ErdNodesColumns filtered by this node's id, not from the node itself, and
 * the area's nullable and type display settings are applied to each column.
 */
using System.Linq;
using Brivitro.Application.Common.Tools;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.DatabaseObjects.BaseDatabaseObject.Builders;
using Brivitro.Repository.Services.Features.ERD.DTO;
using Brivitro.Repository.Services.JoinDefinitions;
using Brivitro.Repository.Services.Tools;

namespace Brivitro.Repository.Services.Features.ERD.Builders;
using Areas = Brivitro.Repository.EntityFrameworkModel.Models.Areas;

public class AreaErdNodeDTOBuilder
{
    private AreaErdNodeDTO result;

    public AreaErdNodeDTO Build(ErdNodes data, Areas area, ErdsJoinsEnum.ErdsJoins[] join = null)
    {
        result = new AreaErdNodeDTO();
        Default(data)
            .JoinDatabaseObject(data, join)
            .JoinColumns(data, area, join);
        
        return result;
    }

    private AreaErdNodeDTOBuilder Default(ErdNodes data)
    {
        result.Id = data.NodeId;
        result.AreaId = data.AreaId;
        result.DatabaseObjectId = data.TableId;
        result.DatabaseObjectClass = ClassService.GetClass(data.Table.ObjectType);
        result.DatabaseObjectType = TypeService.GetType(data.Table.ObjectType, data.Table.Subtype);
        result.PositionX = data.PosX;
        result.PositionY = data.PosY;
        result.Width = data.Width;
        result.HtmlColor = data.Color;
        
        return this;
    }
    
    private AreaErdNodeDTOBuilder JoinDatabaseObject(ErdNodes data, ErdsJoinsEnum.ErdsJoins[] join = null)
    {
        // A null join array, or one without ErdNodesDatabaseObject, leaves DatabaseObject unset.
        if(join==null || !join.HasAnyItem(ErdsJoinsEnum.ErdsJoins.ErdNodesDatabaseObject))
        {
            return this;
        }

        result.DatabaseObject = new BaseDatabaseObjectDTOBuilder<BaseObjectDTO>().BuildErdNodeData(data.Table, false);
        
        return this;
    }

    private AreaErdNodeDTOBuilder JoinColumns(ErdNodes data, Areas area, ErdsJoinsEnum.ErdsJoins[] join = null)
    {
        // The null-conditional with ?? false lets a null join array skip the columns step
        // entirely.
        if(join?.HasAnyItem(ErdsJoinsEnum.ErdsJoins.ErdNodesColumns) ?? false)
        {
            // Columns are ordered by Sort, then by ordinal position, with a missing position
            // treated as 99999 so it sorts after positioned columns of the same Sort; for example
            // positions 3, null, 1 come out as 1, 3, null. The query is lazy, so the filtering and
            // building run each time Columns is enumerated.
            result.Columns = area.ErdNodesColumns
                .Where(x => x.NodeId == data.NodeId)
                .OrderBy(x => x.Column.Sort)
                .ThenBy(x => x.Column.OrdinalPosition.HasValue ? x.Column.OrdinalPosition : 99999)
                .Select(x => new ErdNodeColumnDTOBuilder().Build(x.Column, null, area.ErdShowNullable, area.ErdShowTypes.GetValueOrDefault(), join.ConvertForContext<ErdsJoinsEnum.ErdsJoins, ColumnsJoinsEnum.ColumnsJoins>(BaseObjectJoins.ObjectsJoins.ErdNodesColumns)))
                .Select(x =>
                {
                    // ShowNullable is true only when the area enables it and the column is
                    // nullable; a null ErdShowTypes becomes false.
                    x.ShowNullable = area.ErdShowNullable && x.IsNullable;
                    x.ShowTypes = area.ErdShowTypes.GetValueOrDefault();
                    return x;
                });
        }
        
        return this;
    }
}
