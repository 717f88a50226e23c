/*
 * Maps search object kinds to display plural labels, icon names, sort ranks and a narrower
 * ObjectTypeEnum kind, and parses upper-case type strings into kinds. Plural and Icons are read by
 * the enum's numeric value, so their order must follow the declaration order of ObjectType. A null
 * kind gives an empty string, rank 0 or null.
 */
using System;

namespace ValbeRio.Search
{
    public class SearchObjectTypeEnum
    {
        /// <summary>
        /// Declaration order fixes the values 0 to 12 used as indexes into Plural and Icons, so
        /// inserting or reordering a member shifts every label and icon after it.
        /// </summary>
        public enum ObjectType
        {
            Folder,
            ModulesFolder,
            Documentation,
            Module,
            Table,
            View,
            Procedure,
            Function,
            Column,
            Relation,
            Constraint,
            Trigger,
            Parameter
        }

        /// <summary>
        /// One entry per ObjectType member in the same order; for example Table is 4, so Plural[4]
        /// is "Tables".
        /// </summary>
        static string[] Plural = {
            "Folders",
            "Modules Folders",
            "Documentations",
            "Modules",
            "Tables",
            "Views",
            "Procedures",
            "Functions",
            "Columns",
            "Relations",
            "Constraints",
            "Triggers",
            "Parameters"
        };

        /// <summary>
        /// Parallel to Plural by index; for example Constraint is 10, so Icons[10] is
        /// "primary_key".
        /// </summary>
        static string[] Icons = {
            "folder",
            "folder_module",
            "database",
            "module",
            "table",
            "view",
            "procedure",
            "function",
            "column",
            "relation",
            "primary_key",
            "trigger_active",
            "parameter"
        };

        /// <summary>
        /// A value cast from an integer outside 0 to 12 would throw IndexOutOfRangeException here
        /// and in GetIconName.
        /// </summary>
        public static string GetPlural(ObjectType? objectType)
        {
            if (objectType.HasValue)
                return Plural[(int)objectType.Value];
            return String.Empty;
        }

        public static string GetIconName(ObjectType? objectType)
        {
            if (objectType.HasValue)
                return Icons[(int)objectType.Value];
            return String.Empty;
        }

        /// <summary>
        /// Matching is exact and case-sensitive, so "table" gives null. Null, empty and unlisted
        /// strings also give null, and no string here yields Folder or ModulesFolder.
        /// </summary>
        public static ObjectType? StringToType(string objectTypeString)
        {
            if (!string.IsNullOrEmpty(objectTypeString))
            {
                if (objectTypeString.Contains("SQLSERVER") || objectTypeString == "ORACLE")
                    objectTypeString = "DATABASE";
            }

            switch (objectTypeString)
            {
                case "DOCUMENTATION":
                    return ObjectType.Documentation;
                case "MODULE":
                    return ObjectType.Module;
                case "TABLE":
                    return ObjectType.Table;
                case "VIEW":
                    return ObjectType.View;
                case "PROCEDURE":
                    return ObjectType.Procedure;
                case "FUNCTION":
                    return ObjectType.Function;
                case "COLUMN":
                    return ObjectType.Column;
                case "RELATION":
                    return ObjectType.Relation;
                case "CONSTRAINT":
                    return ObjectType.Constraint;
                case "TRIGGER":
                    return ObjectType.Trigger;
                case "PARAMETER":
                    return ObjectType.Parameter;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Ascending order puts Documentation first and Constraint ahead of Relation; Folder,
        /// ModulesFolder, Parameter and null all share 0, so they sort before Documentation.
        /// </summary>
        public static int GetSortValue(ObjectType? objectType)
        {
            switch (objectType)
            {
                case ObjectType.Documentation:
                    return 1;
                case ObjectType.Module:
                    return 2;
                case ObjectType.Table:
                    return 3;
                case ObjectType.View:
                    return 4;
                case ObjectType.Procedure:
                    return 5;
                case ObjectType.Function:
                    return 6;
                case ObjectType.Column:
                    return 7;
                case ObjectType.Constraint:
                    return 8;
                case ObjectType.Relation:
                    return 9;
                case ObjectType.Trigger:
                    return 10;
                default:
                    return 0;
            }

        }

        /// <summary>
        /// Only Table, View, Procedure and Function have a counterpart; every other kind, and null,
        /// maps to null.
        /// </summary>
        public static ObjectTypeEnum.ObjectType? ToObjectType(ObjectType? objectType)
        {
            switch (objectType)
            {
                case ObjectType.Table:
                    return ObjectTypeEnum.ObjectType.Table;
                case ObjectType.View:
                    return ObjectTypeEnum.ObjectType.View;
                case ObjectType.Procedure:
                    return ObjectTypeEnum.ObjectType.Procedure;
                case ObjectType.Function:
                    return ObjectTypeEnum.ObjectType.Function;
                default:
                    return null;
            }
        }
    }
}
