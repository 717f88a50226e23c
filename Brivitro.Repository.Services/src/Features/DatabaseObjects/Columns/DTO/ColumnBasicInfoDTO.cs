/*
 * Provides a small record with a column's id, name, path, type and class, built from a Columns
 * entity by the CreateFrom factory. Class is always the fixed column class, while Type also
 * depends on the entity's ItemType.
 */
using Brivitro.Application.Common.Tools;
using Brivitro.Persistence.Common.Models;
using Brivitro.Shared.Enums;
using System;

namespace Brivitro.Repository.Services.Features.DatabaseObjects.Columns.DTO;

using Brivitro.Repository.EntityFrameworkModel.Models;

/// <summary>
/// Basic info about column.
/// </summary>
/// <param name="Id">Column identifier.</param>
/// <param name="Name">Column name.</param>
/// <param name="Path">Column path.</param>
/// <param name="Type">Column type.</param>
/// <param name="Class">Column class.</param>
public record ColumnBasicInfoDTO (
    int Id,
    string Name,
    string Path,
    ValueNameDTO Type,
    ValueNameDTO Class
)
{    
    /// <summary>
    /// Needs a non-null column, since its fields are read directly. The Type and Class lookups use
    /// the same column object type string that ColumnDTOBuilder.SetBaseData uses.
    /// </summary>
    public static ColumnBasicInfoDTO CreateFrom(Columns column)
    {
        ValueNameDTO typeAndClass = GetTypeFromColumn(column);
        ValueNameDTO classValue = ClassService.GetClass(SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column));
        return new ColumnBasicInfoDTO(
            Id: column.ColumnId,
            Name: column.Name,
            Path: column.Path,
            Type: typeAndClass,
            Class: classValue
        );
    }

    private static ValueNameDTO GetTypeFromColumn(Columns column)
    {
        return TypeService.GetType(Shared.Enums.SharedObjectTypeEnum.TypeToString(Shared.Enums.SharedObjectTypeEnum.ObjectType.Column), column.ItemType);
    }
}
