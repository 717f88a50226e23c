/*
 * Reduces .NET type names to four categories, with String as the fallback.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Persistence.Features.Widgets.Models;

public class DataTypeService : IDataTypeService
{
    /// <summary>
    /// Keys are short type names such as "Int32", compared case-sensitively by the default
    /// comparer, so "int32" or "int" do not map to Number.
    /// </summary>
    private readonly Dictionary<string, DataTypeEnum> typeMap = new()
    {
        { "Byte", DataTypeEnum.Number },
        { "Decimal", DataTypeEnum.Number },
        { "Double", DataTypeEnum.Number },
        { "Int16", DataTypeEnum.Number },
        { "Int32", DataTypeEnum.Number },
        { "Int64", DataTypeEnum.Number },
        { "SByte", DataTypeEnum.Number },
        { "Single", DataTypeEnum.Number },
        { "UInt16", DataTypeEnum.Number },
        { "UInt32", DataTypeEnum.Number },
        { "UInt64", DataTypeEnum.Number },

        { "String", DataTypeEnum.String },
        { "Char", DataTypeEnum.String },

        { "DateTime", DataTypeEnum.Date },
        { "DateTimeOffset", DataTypeEnum.Date },

        { "Boolean", DataTypeEnum.Boolean }
    };

    public DataTypeEnum Normalize(string type)
    {
        if (string.IsNullOrEmpty(type))
        {
            return DataTypeEnum.String;
        }

        // Any name missing from the map, for example "Guid" or "Byte[]", falls back to String, the
        // same as null or empty input.
        return typeMap.TryGetValue(type, out DataTypeEnum dataType) ? dataType : DataTypeEnum.String;
    }
}
