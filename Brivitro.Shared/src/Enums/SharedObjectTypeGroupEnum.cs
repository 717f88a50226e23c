/*
 * Groups the shared object types into broader categories and converts those categories to and from
 * upper-case codes. GetTypesInGroup and GetTypeStringsInGroup filter the registry held by
 * ObjectTypesSupport.ObjectTypesStrategy, keeping each entry whose ObjectTypeGroups contains the
 * requested group and returning either its key or its TypeString. None acts as the empty group: it
 * never filters the registry, and it is also what StringToType returns for unrecognised input.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Shared.Enums
{
    public static class SharedObjectTypeGroupEnum
    {
        /// <summary>
        /// None is the first member, so it is also the default value of an ObjectTypeGroup field.
        /// </summary>
        public enum ObjectTypeGroup
        {
            None,
            DataSet,
            Column,
            Report,
            Term,
            BusinessDomain,
            DataDomain,
            DataSource,
            Lookup,
            ReportField,
            Program,
            ProgramInput
        };
        /// <summary>
        /// The result is a deferred LINQ query, so the registry is read when the caller enumerates
        /// it, not when this method returns. An object type listed under several groups appears in
        /// the result for each of those groups.
        /// </summary>
        public static IEnumerable<SharedObjectTypeEnum.ObjectType> GetTypesInGroup(ObjectTypeGroup objectTypeGroup)
        {
            if (objectTypeGroup == ObjectTypeGroup.None)
            {
                return Array.Empty<SharedObjectTypeEnum.ObjectType>();
            }
            return ObjectTypesSupport.ObjectTypesStrategy.ObjectTypes
                  .Where(x => x.Value.ObjectTypeGroups.Contains(objectTypeGroup)).Select(x => x.Key);
        }

        /// <summary>
        /// Uses the same filter as GetTypesInGroup but yields each matching entry's TypeString, and
        /// None returns an empty array without touching the registry.
        /// </summary>
        public static IEnumerable<string> GetTypeStringsInGroup(ObjectTypeGroup objectTypeGroup)
        {
            if (objectTypeGroup == ObjectTypeGroup.None)
            {
                return Array.Empty<string>();
            }
            return ObjectTypesSupport.ObjectTypesStrategy.ObjectTypes
                 .Where(x => x.Value.ObjectTypeGroups.Contains(objectTypeGroup)).Select(x => x.Value.TypeString);
        }

        /// <summary>
        /// Unlike the other enum helpers, null or an undefined value gives an empty string here,
        /// not null, and None has its own code, NONE.
        /// </summary>
        public static string TypeToString(ObjectTypeGroup? objectType)
        {
            if (objectType != null)
            {
                switch (objectType)
                {
                    case ObjectTypeGroup.None:
                        return "NONE";
                    case ObjectTypeGroup.DataSet:
                        return "DATA_SET";
                    case ObjectTypeGroup.Column:
                        return "COLUMN";
                    case ObjectTypeGroup.Report:
                        return "REPORT";
                    case ObjectTypeGroup.Term:
                        return "TERM";
                    case ObjectTypeGroup.BusinessDomain:
                        return "BUSINESS_DOMAIN";
                    case ObjectTypeGroup.DataDomain:
                        return "DATA_DOMAIN";
                    case ObjectTypeGroup.DataSource:
                        return "DATA_SOURCE";
                    case ObjectTypeGroup.Lookup:
                        return "LOOKUP";
                    case ObjectTypeGroup.ReportField:
                        return "REPORT_FIELD";
                    case ObjectTypeGroup.Program:
                        return "PROGRAM";
                    case ObjectTypeGroup.ProgramInput:
                        return "PROGRAM_INPUT";
                    default:
                        break;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Input is upper-cased before matching, so "data_set" and "Data_Set" both give DataSet,
        /// and null passes through the null-conditional call to the default. "NONE" has no case of
        /// its own and reaches None through the default.
        /// </summary>
        public static ObjectTypeGroup StringToType(string objectTypeString)
        {
            switch (objectTypeString?.ToUpper())
            {
                case "DATA_SET":
                    return ObjectTypeGroup.DataSet;
                case "COLUMN":
                    return ObjectTypeGroup.Column;
                case "REPORT":
                    return ObjectTypeGroup.Report;
                case "TERM":
                    return ObjectTypeGroup.Term;
                case "BUSINESS_DOMAIN":
                    return ObjectTypeGroup.BusinessDomain;
                case "DATA_DOMAIN":
                    return ObjectTypeGroup.DataDomain;
                case "DATA_SOURCE":
                    return ObjectTypeGroup.DataSource;
                case "LOOKUP":
                    return ObjectTypeGroup.Lookup;
                case "REPORT_FIELD":
                    return ObjectTypeGroup.ReportField;
                case "PROGRAM":
                    return ObjectTypeGroup.Program;
                case "PROGRAM_INPUT":
                    return ObjectTypeGroup.ProgramInput;
                default:
                    return ObjectTypeGroup.None;
            }
        }

    }
}
