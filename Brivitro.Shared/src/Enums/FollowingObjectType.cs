/*
 * Maps the kinds of object a user can follow between the enum, a stored string code and a
 * collection name. Each conversion first scans SharedObjectTypeHandler.GetAllFollowingTypes for a
 * registered entry that matches, then uses its FollowingStringType, FollowingObjectType or
 * TableName. Only when no entry matches does it fall back to a fixed switch over a handful of
 * types. The string and table conversions differ on a miss: strings fall back to UNKNOWN or
 * Unknown, while the table lookup throws.
 */
using Brivitro.Shared.ObjectTypesSupport;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace Brivitro.Shared.Enums
{
    public class FollowingObjectTypeEnum
    {
        /// <summary>
        /// Implicit values follow declaration order from Database = 0, so inserting a member
        /// renumbers the later ones.
        /// </summary>
        public enum FollowingObjectType
        {
            Database,
            Glossary,
            Reporting,
            Subject_Area,
            Table,
            View,
            Structure,
            Procedure,
            Function,
            Column,
            Glossary_Entry,
            Sql_Query,
            Dataset,
            Report,
            Lookup,
            Unknown,
            GraphNode,
            GraphEdge,
            SearchIndex,
            Cube,
            Dimension,
            Entity,
            Topic,
            DataType,
            Sequence,
            AppList,
            Form,
            Source,
            Destination,
            SqlScript,
            Package,
            ETLProgram,
            Program,
            API,
            Job,
            Dashboard,
            Visualization,
            Constraint,
            Relation,
            Domain,
            Area,
            DataChangeTracking
        }

        public static string TypeToString(FollowingObjectType objectType)
        {
                // Registered entries win over the switch below, and the lookup is a linear scan of
                // all registered types on each call.
                IFollowingSupportShared followingSupportShared = SharedObjectTypeHandler.GetAllFollowingTypes().FirstOrDefault(x => x.FollowingObjectType == objectType);
                if (followingSupportShared != null) return followingSupportShared.FollowingStringType;
            switch (objectType)
            {
                case FollowingObjectType.Glossary:
                    return "GLOSSARY";
                case FollowingObjectType.Reporting:
                    return "REPORTING";
                case FollowingObjectType.Glossary_Entry:
                    return "GLOSSARY_ENTRY";
                // A type with neither a registered entry nor a case here, Unknown included,
                // becomes "UNKNOWN". StringToType maps that back to Unknown unless a registered
                // entry claims that code.
                default: return "UNKNOWN";
            }
        }

        public static FollowingObjectType StringToType(string type)
        {
            // Exact, case-sensitive comparison of each registered code against type.
            IFollowingSupportShared followingSupportShared = SharedObjectTypeHandler.GetAllFollowingTypes().FirstOrDefault(x => x.FollowingStringType.Equals(type));
            if (followingSupportShared != null) return  followingSupportShared.FollowingObjectType;

            switch (type)
            {
                case "GLOSSARY":
                    return FollowingObjectType.Glossary;
                case "REPORTING":
                    return FollowingObjectType.Reporting;
                // Several aliases fold into one type: "TERM" and "ENTRY" both give Glossary_Entry,
                // but TypeToString writes back only "GLOSSARY_ENTRY".
                case "GLOSSARY_ENTRY":
                case "TERM":
                case "ENTRY":
                    return FollowingObjectType.Glossary_Entry;
                // Relation and Constraint can be read from strings here but have no case in
                // TypeToString, which gives "UNKNOWN" for them unless a registered entry covers
                // them.
                case "RELATION":
                case "RELATIONSHIP":
                    return FollowingObjectType.Relation;
                case "KEY":
                case "CONSTRAINT":
                    return FollowingObjectType.Constraint;
                default:
                    return FollowingObjectType.Unknown;
            }
        }

        /// <summary>
        /// Returns name of collection for selected following type.
        /// </summary>
        /// <exception cref="NotSupportedException"></exception>
        public static string TypeToTableName(FollowingObjectType objectType)
        {
            // Same registered-first lookup as TypeToString, reading TableName instead.
            IFollowingSupportShared followingSupportShared = SharedObjectTypeHandler.GetAllFollowingTypes().FirstOrDefault(x => x.FollowingObjectType == objectType);
            if (followingSupportShared != null) return followingSupportShared.TableName;

            switch (objectType)
            {
                // Reporting resolves to the "databases" collection rather than one of its own.
                case FollowingObjectType.Reporting:
                    return "databases";
                case FollowingObjectType.Glossary_Entry:
                    return "glossary_terms";
                default:
                    // Unlike the two string conversions, an unmatched type throws here instead of
                    // falling back to a default.
                    throw new NotSupportedException("The selected following type is not supported.");
            }
        }
    }
}
