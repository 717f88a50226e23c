/*
 * Picks, from a single flow record, the IDs at its inflow and outflow ends whose type string
 * equals the column type or the parameter type. Both public methods share one private routine and
 * differ only in which cached type string they pass, so a flow yields zero, one or two IDs.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;

namespace Brivitro.Repository.Services.SqlServer.Features.DataLineage.Utils
{
    public static class ElementIdsPicker
    {
        /// <summary>
        /// Both type strings are computed once, when the class is first used, and every call
        /// compares against these cached values.
        /// </summary>
        private static readonly string columnType = TypeToString(ObjectType.Column);
        private static readonly string parameterType = TypeToString(ObjectType.Parameter);

        public static IEnumerable<int> GetColumnIds(DataColumnsFlows elementFlowDetail)
        {
            return GetElementIds(elementFlowDetail, columnType);
        }

        public static IEnumerable<int> GetParameterIds(DataColumnsFlows elementFlowDetail)
        {
            return GetElementIds(elementFlowDetail, parameterType);
        }

        /// <summary>
        /// Inflow is checked before outflow, and no duplicates are removed: if both types match and
        /// both IDs are 7, the result is [7, 7]. A side whose type matches but whose ID is null
        /// adds nothing.
        /// </summary>
        private static IEnumerable<int> GetElementIds(DataColumnsFlows elementFlowDetail, string elementType)
        {
            // A null flow gives an empty sequence instead of throwing.
            if (elementFlowDetail == null)
            {
                return Enumerable.Empty<int>();
            }

            var result = new List<int>();
            if (elementFlowDetail.InflowColumnType == elementType)
            {
                if (elementFlowDetail.InflowColumnId.HasValue)
                {
                    result.Add(elementFlowDetail.InflowColumnId.Value);
                }
            }

            if (elementFlowDetail.OutflowColumnType == elementType)
            {
                if (elementFlowDetail.OutflowColumnId.HasValue)
                {
                    result.Add(elementFlowDetail.OutflowColumnId.Value);
                }
            }

            return result;
        }
    }
}
