/*
 * Turns one stored ERD link row into an ErdLinkDTO. Build creates a new result, then Default
 * copies the link's own fields and derives the join condition from the relation's foreign-key
 * table, primary-key table and column pairs. JoinRelationship then attaches the full relationship
 * DTO only when the join array asks for it. The DTO is kept in a field that each Build call
 * replaces, so the private steps only work inside Build.
 */
using System.Linq;
using Brivitro.Application.Common.Tools;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.ERD.DTO;
using Brivitro.Repository.Services.Features.ERD.Services;
using Brivitro.Repository.Services.Features.Relationships.Extensions;
using Brivitro.Repository.Services.JoinDefinitions;
using Brivitro.Repository.Services.Tools;
using Brivitro.Shared.Tools.ERD;

namespace Brivitro.Repository.Services.Features.ERD.Builders;

public class AreaErdLinkDTOBuilder
{
    /// <summary>
    /// Holds the DTO being filled; Build assigns a new instance before Default and JoinRelationship
    /// write into it.
    /// </summary>
    private ErdLinkDTO result;
    private readonly LinkStyleService linkStyleService;
    
    public AreaErdLinkDTOBuilder()
    {
        linkStyleService = new LinkStyleService();
    }
    
    public ErdLinkDTO Build(ErdLinks data, ErdsJoinsEnum.ErdsJoins[] join = null)
    {
        result = new ErdLinkDTO();
        Default(data)
            .JoinRelationship(data, join);
        
        return result;
    }

    private AreaErdLinkDTOBuilder Default(ErdLinks data)
    {
        result.Id = data.LinkId;
        result.AreaId = data.AreaId;
        result.RelationshipId = data.RelationId;
        result.LinkStyle = linkStyleService.GetLinkStyle(data.LinkStyle);
        result.ShowLabel = data.ShowLabel;
        result.ShowJoinCondition = data.ShowJoinCondition;
        result.IsHidden = data.Hidden;
        result.Title = data.Relation.Title;
        
        var isReferential = false;
        // Both nodes are built with the referential flag false and -1 as the second argument; only
        // the table id, database id, database title, schema and name differ between the
        // foreign-key and primary-key sides.
        var fkNode = new Node(isReferential,-1, data.Relation.FkTableId, data.Relation.FkTable.DatabaseId, false, false, data.Relation.FkTable.Database.Title, data.Relation.FkTable.Schema, data.Relation.FkTable.Name);
        var pkNode = new Node(isReferential,-1, data.Relation.PkTableId, data.Relation.PkTable.DatabaseId, false, false, data.Relation.PkTable.Database.Title, data.Relation.PkTable.Schema, data.Relation.PkTable.Name);
        // Each relation column pair becomes one Column, with the foreign-key column's id, path,
        // name and title first and the primary-key column's after, cast to IColumn for LinkJoins.
        var columns = data.Relation.TablesRelationsColumns.Select(x => new Column(x.ColumnFkId, x.ColumnFk.Path, x.ColumnFk.Name, x.ColumnFk.Title,
            x.ColumnPkId, x.ColumnPk.Path, x.ColumnPk.Name, x.ColumnPk.Title) as IColumn);

        result.JoinCondition = LinkJoins.GetJoin(false, false, fkNode, pkNode, columns);
        
        return this;
    }

    private AreaErdLinkDTOBuilder JoinRelationship(ErdLinks data, ErdsJoinsEnum.ErdsJoins[] join = null)
    {   
        // A null join array, or one without ErdLinksRelationships, leaves Relationship unset.
        if (join != null && join.HasAnyItem(ErdsJoinsEnum.ErdsJoins.ErdLinksRelationships))
        {
            // The ERD join flags are converted into relationship join flags for the
            // ErdLinksRelationships context before the relation builds its own DTO.
            result.Relationship = data.Relation.SelectDTO(null, join.ConvertForContext<ErdsJoinsEnum.ErdsJoins, RelationshipsJoinsEnum.RelationshipsJoins>(BaseObjectJoins.ObjectsJoins.ErdLinksRelationships));
        }
        
        return this;
    }
}
