/*
 * Builds string keys for column-lineage nodes, ports and groups by joining a direction prefix with
 * a type code and the id. The prefix is "I" for inflow, "O" for any other direction, or empty when
 * appendPrefix is false. Node and port keys first resolve the type string through
 * ObjectTypeHandler, and return only the prefix when it can't be resolved or matches no case.
 */
using System;
using Brivitro.Application.Common.ObjectTypesSupport;
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.Features.DataLineage.ColumnLevel.Tools;

public static class ColumnDataLineageTools
{
    public static string GetNodeKey(int id, string objectType, FlowDirection flowDirection,
        bool appendPrefix = true)
    {
        // Procedure-like types get "NP_" and table-like or report-like types get "NT_"; for
        // example, id 5, a table-like type and Inflow give "INT_5".
        var prefix = GetPrefix(flowDirection, appendPrefix);
        var objectTypeFunc = ObjectTypeHandler.GetByStringObjectType(objectType, true);
        if (objectTypeFunc == null)
        {
            return prefix;
        }

        // The `{ }` pattern fails for a null string, so a null objectType falls through to the
        // bare prefix.
        switch (objectType?.ToUpper())
        {
            case { } when SharedObjectTypeEnum.IsProcedureLikeObject(objectTypeFunc.ObjectType):
                return prefix + $"NP_{id}";
            case { } when SharedObjectTypeEnum.IsTableLikeObject(objectTypeFunc.ObjectType) || SharedObjectTypeEnum.IsReportLikeObject(objectTypeFunc.ObjectType):
                return prefix + $"NT_{id}";
        }

        return prefix;
    }

    public static string GetPortKey(int id, string objectType,FlowDirection flowDirection, bool appendPrefix = true)
    {
        var prefix = GetPrefix(flowDirection, appendPrefix);
        // A null or empty type returns the prefix before any lookup is tried.
        if (string.IsNullOrEmpty(objectType))
        {
            return prefix;
        }

        var objectTypeFunc = ObjectTypeHandler.GetByStringObjectType(objectType.ToUpper(), true);
        if (objectTypeFunc == null)
        {
            return prefix;
        }

        switch (objectType.ToUpper())
        {
            // Only ETLProgram ("PP_") and Procedure ("PC_") get a code; for example, id 7,
            // Procedure and Outflow give "OPC_7", and any other resolved type gets just the
            // prefix.
            case { } when objectTypeFunc.ObjectType == SharedObjectTypeEnum.ObjectType.ETLProgram:
                return prefix + $"PP_{id}";
            case { } when objectTypeFunc.ObjectType == SharedObjectTypeEnum.ObjectType.Procedure:
                return prefix + $"PC_{id}";
        }

        return prefix;
    }

    public static string GetGroupKey(int id,FlowDirection flowDirection, bool appendPrefix)
    {
        var prefix = GetPrefix(flowDirection, appendPrefix);
        // Group keys need no type, so id 3 with appendPrefix false gives "G_3".
        return prefix + $"G_{id}";
    }

    private static string GetPrefix(FlowDirection flowDirection, bool appendPrefix)
    {
        if (!appendPrefix) return string.Empty;

        return flowDirection switch
        {
            FlowDirection.Inflow => "I",
            _ => "O"
        };
    }
}
