/*
 * Maps workflow categories to upper-case text codes and back, and derives a category from a shared
 * object type plus an optional database class. Codes written by TypeToString parse back to the
 * same member through StringToType, which also accepts other casings. The extension class only
 * forwards to the static converter, so a category value can call TypeToString directly.
 */
using System;

namespace Brivitro.Shared.Enums
{
    public class WorkflowCategoryTypeEnum
    {
        public enum WorkflowCategoryType
        {
            None,
            Table,
            Procedure,
            Report,
            Lookup,
            LinkedSource,
            Term,
            Database,
            Glossary,
            Reporting,
            DataDomain,
            BusinessDomain
        }

        /// <summary>
        /// Only the three multi-word members need explicit underscore codes; every other defined
        /// member uses its upper-cased name, so Procedure gives "PROCEDURE" and None gives "NONE".
        /// For a number outside the enum, Enum.GetName returns null and the ToUpper call throws.
        /// </summary>
        public static string TypeToString(WorkflowCategoryType workFlowObjectType)
        {
            return workFlowObjectType switch
            {
                WorkflowCategoryType.LinkedSource => "LINKED_SOURCE",
                WorkflowCategoryType.DataDomain => "DATA_DOMAIN",
                WorkflowCategoryType.BusinessDomain => "BUSINESS_DOMAIN",
                _ => Enum.GetName(typeof(WorkflowCategoryType), workFlowObjectType).ToUpper()
            };
        }

        /// <summary>
        /// Underscore codes are matched exactly; any other non-null text goes to a case-insensitive
        /// Enum.Parse, so "table" and "TABLE" both give Table, while unknown text makes Enum.Parse
        /// throw. A null string matches no arm, so the switch expression throws
        /// SwitchExpressionException.
        /// </summary>
        public static WorkflowCategoryType StringToType(string workFlowObjectTypeString)
        {
            return workFlowObjectTypeString switch
            {
                "LINKED_SOURCE" => WorkflowCategoryType.LinkedSource,
                "DATA_DOMAIN" => WorkflowCategoryType.DataDomain,
                "BUSINESS_DOMAIN" => WorkflowCategoryType.BusinessDomain,
                not null => (WorkflowCategoryType)Enum.Parse(typeof(WorkflowCategoryType), workFlowObjectTypeString, true)
            };
        }

        /// <summary>
        /// Arms are tried top to bottom, so the table-, procedure- and report-like predicates win
        /// over every explicit object type below them. The database class is read only for
        /// Database, Domain and Area. Database with no matching class falls back to Database, while
        /// Domain or Area with no matching class gives None. DataArea and BusinessArea fold into
        /// the DataDomain and BusinessDomain categories.
        /// </summary>
        public static WorkflowCategoryType GetTypeByObjectTypeOrClass(SharedObjectTypeEnum.ObjectType objectType, SharedDatabaseClassEnum.DatabaseClass? databaseClass = null)
        {
            return objectType switch
            {
                _ when SharedObjectTypeEnum.IsTableLikeObject(objectType) => WorkflowCategoryType.Table,
                _ when SharedObjectTypeEnum.IsProcedureLikeObject(objectType) => WorkflowCategoryType.Procedure,
                _ when SharedObjectTypeEnum.IsReportLikeObject(objectType) => WorkflowCategoryType.Report,
                SharedObjectTypeEnum.ObjectType.Lookup => WorkflowCategoryType.Lookup,
                SharedObjectTypeEnum.ObjectType.LinkedSource => WorkflowCategoryType.LinkedSource,
                SharedObjectTypeEnum.ObjectType.Term => WorkflowCategoryType.Term,

                SharedObjectTypeEnum.ObjectType.Database => databaseClass switch
                {
                    SharedDatabaseClassEnum.DatabaseClass.Database => WorkflowCategoryType.Database,
                    SharedDatabaseClassEnum.DatabaseClass.Reporting => WorkflowCategoryType.Reporting,
                    SharedDatabaseClassEnum.DatabaseClass.Glossary => WorkflowCategoryType.Glossary,
                    _ => WorkflowCategoryType.Database
                },
                SharedObjectTypeEnum.ObjectType.Reporting => WorkflowCategoryType.Reporting,
                SharedObjectTypeEnum.ObjectType.Glossary => WorkflowCategoryType.Glossary,

                SharedObjectTypeEnum.ObjectType.Domain => databaseClass switch
                {
                    SharedDatabaseClassEnum.DatabaseClass.DataDomain => WorkflowCategoryType.DataDomain,
                    SharedDatabaseClassEnum.DatabaseClass.BusinessDomain => WorkflowCategoryType.BusinessDomain,
                    _ => WorkflowCategoryType.None
                },
                SharedObjectTypeEnum.ObjectType.Area => databaseClass switch
                {
                    SharedDatabaseClassEnum.DatabaseClass.DataArea => WorkflowCategoryType.DataDomain,
                    SharedDatabaseClassEnum.DatabaseClass.BusinessArea => WorkflowCategoryType.BusinessDomain,
                    _ => WorkflowCategoryType.None
                },

                _ => WorkflowCategoryType.None,
            };
        }
    }

    public static class WorkflowObjectTypeEnumExtensions
    {
        public static string TypeToString(this WorkflowCategoryTypeEnum.WorkflowCategoryType workflowObjectType)
        {
            return WorkflowCategoryTypeEnum.TypeToString(workflowObjectType);
        }
    }
}
