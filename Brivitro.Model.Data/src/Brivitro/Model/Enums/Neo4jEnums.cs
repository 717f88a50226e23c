/*
 * Maps graph-database table kinds to the type strings used elsewhere and holds the record column
 * keys and table kinds as nested enums; TypeToString resolves to the nested TableTypeEnum, which
 * takes precedence over a same-named type from the imported namespace.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Model.Enums
{
    public class Neo4jEnums
    {
        /// <summary>
        /// Node and edge tables get upper-case graph names, while procedures and functions keep
        /// their capitalised word.
        /// </summary>
        public static string TypeToString(TableTypeEnum tableType)
        {
            switch (tableType)
            {
                case TableTypeEnum.nodeTable:
                    return "GRAPH_NODE_TABLE";
                case TableTypeEnum.edgeTable:
                    return "GRAPH_EDGE_TABLE";
                case TableTypeEnum.function:
                    return "Function";
                case TableTypeEnum.procedure:
                    return "Procedure";
                // Each of the four members has its own case, so only a value outside them, such as
                // an integer cast to the enum, falls back to "Table".
                default:
                    return "Table";
            }
        }

        public enum RecordColumnsKeys
        {
            type,
            count,
            description,
            name,
            propertyName,
            propertyMandatory,
            objectSignature,
            propertyTypes
        }

        public enum TableTypeEnum
        {
            nodeTable,
            edgeTable,
            procedure,
            function
        }
    }
}
