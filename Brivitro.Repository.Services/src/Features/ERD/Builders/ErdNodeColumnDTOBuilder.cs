/*
 * Builds the ERD view of a single column. Default copies identity, path, source, status, datatype
 * and display fields and works out the nullable display flag. Three optional steps then add
 * relationships reached through the column's ColumnFk rows, relationships reached through its
 * ColumnPk rows, and the unique constraints it belongs to; each checks its own flag in the join
 * array and hands its builder a join array converted for that context. The DTO lives in a
 * protected field that each Build call replaces, and the steps are protected so derived builders
 * can reuse them.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.Application.Common.Tools;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Keys.Builders;
using Brivitro.Repository.Services.Features.ERD.DTO;
using Brivitro.Repository.Services.Features.Relationships.Builders;
using Brivitro.Repository.Services.JoinDefinitions;
using Brivitro.Repository.Services.Tools;

namespace Brivitro.Repository.Services.Features.ERD.Builders;
using CustomFields = Brivitro.Repository.EntityFrameworkModel.Models.CustomFields;

public class ErdNodeColumnDTOBuilder
{
    /// <summary>
    /// Protected so subclasses can work with the DTO between steps; Build assigns a new instance at
    /// the start of every call.
    /// </summary>
    protected ErdNodeColumnDTO result;

    public ErdNodeColumnDTO Build(Columns data, 
        IEnumerable<CustomFields> customFieldsDefinitions,
        bool erdShowNullable,
        bool erdShowTypes,
        ColumnsJoinsEnum.ColumnsJoins[] join = null)
    {
        result = new ErdNodeColumnDTO();
        Default(data, erdShowNullable, erdShowTypes)
            .JoinRelationshipsReferenced(data, customFieldsDefinitions, join)
            .JoinRelationshipsReferencing(data, customFieldsDefinitions, join)
            .JoinKeys(data, customFieldsDefinitions, join);

        return result;
    }
        
    protected ErdNodeColumnDTOBuilder Default(Columns column, bool erdShowNullable, bool erdShowTypes)
    {
        result.Id = column.ColumnId;
        result.Path = column.Path;
        result.PathShort = PathHelper.GetPathShort(column.Path);
        result.OrdinalPosition = column.OrdinalPosition;
        result.Sort = column.Sort;
        result.Source = SourceService.GetSource(column.Source);
        result.Status = StatusService.GetStatus(column.Status);
        result.Title = column.Title;
        result.Datatype = column.Datatype;
        result.DataLength = column.DataLength;
        // A null Nullable counts as not nullable, so IsNullable and ShowNullable are both false
        // for such a column.
        result.IsNullable = column.Nullable.GetValueOrDefault();
        // ShowNullable needs both the area setting and a nullable column; for example
        // erdShowNullable true with Nullable false gives false.
        result.ShowNullable = erdShowNullable && column.Nullable.GetValueOrDefault();
        result.ShowTypes = erdShowTypes;
        result.DisplayName = DisplayNameHelper.GetColumnDisplayName(column.Name, column.Title);

        return this;
    }
    
    protected ErdNodeColumnDTOBuilder JoinRelationshipsReferenced(Columns data, IEnumerable<CustomFields> customFieldsDefinitions, ColumnsJoinsEnum.ColumnsJoins[] join = null)
    {
        if (join.HasAnyItem(ColumnsJoinsEnum.ColumnsJoins.RelationshipsReferenced))
        {
            // Referenced relationships come from the rows where this column is on the ColumnFk
            // side. customFieldsDefinitions is passed through unchanged, and the area node builder
            // passes null.
            result.RelationshipsReferenced = data.TablesRelationsColumnsColumnFk
                .Select(x => new ReferencedRelationshipDTOBuilder().Build(x.TableRelation, customFieldsDefinitions,
                    join.ConvertForContext<ColumnsJoinsEnum.ColumnsJoins, RelationshipsJoinsEnum.RelationshipsJoins>(BaseObjectJoins.ObjectsJoins.RelationshipsReferenced)));
        }

        return this;
    }

    protected ErdNodeColumnDTOBuilder JoinRelationshipsReferencing(Columns data, IEnumerable<CustomFields> customFieldsDefinitions, ColumnsJoinsEnum.ColumnsJoins[] join = null)
    {
        if (join.HasAnyItem(ColumnsJoinsEnum.ColumnsJoins.RelationshipsReferencing))
        {
            // Mirrors the previous step for rows where this column is on the ColumnPk side, using
            // the RelationshipsReferencing context for the converted flags.
            result.RelationshipsReferencing = data.TablesRelationsColumnsColumnPk
                .Select(x => new ReferencingRelationshipDTOBuilder().Build(x.TableRelation, customFieldsDefinitions,
                    join.ConvertForContext<ColumnsJoinsEnum.ColumnsJoins, RelationshipsJoinsEnum.RelationshipsJoins>(BaseObjectJoins.ObjectsJoins.RelationshipsReferencing)));
        }
        
        return this;
    }
    
    protected ErdNodeColumnDTOBuilder JoinKeys(Columns data, IEnumerable<CustomFields> customFieldsDefinitions, ColumnsJoinsEnum.ColumnsJoins[] join = null)
    {
        if (join.HasAnyItem(ColumnsJoinsEnum.ColumnsJoins.Keys))
        {
            // Keys are the unique constraints whose column rows include this column, each built
            // with the flags converted to key joins for the Keys context.
            result.Keys = data.UniqueConstraintsColumns
                .Select(x => new KeyDTOBuilder().Build(x.UniqueConstraint, customFieldsDefinitions,
                    join.ConvertForContext<ColumnsJoinsEnum.ColumnsJoins, KeysJoinsEnum.KeysJoins>(BaseObjectJoins.ObjectsJoins.Keys)));
        }
        
        return this;
    }
}
