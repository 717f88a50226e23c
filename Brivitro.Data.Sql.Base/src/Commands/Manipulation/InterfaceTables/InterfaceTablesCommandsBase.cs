/*
 * Runs the validation steps for the imported interface tables of one database. Each method binds
 * the database name to the command GetCommand returns for it and executes it as a non-query.
 * Several validators also pass lists of accepted object subtypes through AddCustomParameter. These
 * lists are built from SharedObjectSubtypeEnum as upper-case names and joined into quoted,
 * comma-separated text. The class holds no state between calls, so the order of clearing errors,
 * validating and inserting errors is left to the caller.
 */
using Brivitro.Data.Base.Interfaces.Manipulation.InterfaceTables;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;

namespace Brivitro.Data.Sql.Base.Commands.Manipulation.InterfaceTables
{
    public class InterfaceTablesCommandsBase<ConnectionType>
        : CommandsBase<ConnectionType>, IInterfaceTablesCommands
        where ConnectionType : DbConnection, new()
    {
        public InterfaceTablesCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Manipulation.InterfaceTables")
        {
        }

        public void ClearInterfaceTablesImportErrors(
            string databaseName,
            DbTransaction transaction = null)
        {
            // GetCommand is given this method's MethodBase, so each public method pairs with its
            // own command, and renaming a method changes what GetCommand is asked for.
            GetCommand(
                MethodBase.GetCurrentMethod(),
                transaction)
                .AddParameter("database_name", databaseName)
                .ExecuteNonQueryManaged();
        }

        public void ValidateImportTablesTable(
            string databaseName,
            DbTransaction transaction = null)
        {
            // Each subtype is turned into its text form for its object type and upper-cased with
            // the invariant culture, so the list does not change with the current culture. These
            // are lazy queries, so every AddRange and string.Join below enumerates them again and
            // calls TypeToString again.
            var tableSubtypes = SharedObjectSubtypeEnum.GetSubtypes(
                SharedObjectTypeEnum.ObjectType.Table).Select(
                (subtype) => SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Table, subtype).ToUpperInvariant());
            var viewSubtypes = SharedObjectSubtypeEnum.GetSubtypes(
                SharedObjectTypeEnum.ObjectType.View).Select(
                (subtype) => SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.View, subtype).ToUpperInvariant());
            var structureSubtypes = SharedObjectSubtypeEnum.GetSubtypes(
                SharedObjectTypeEnum.ObjectType.Structure).Select(
                (subtype) => SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Structure, subtype).ToUpperInvariant());

            // objectSubtypes holds tables, views and structures together, in that order, for
            // OBJECT_SUBTYPES, while each group is also sent on its own below.
            var objectSubtypes = new List<string>();
            objectSubtypes.AddRange(tableSubtypes);
            objectSubtypes.AddRange(viewSubtypes);
            objectSubtypes.AddRange(structureSubtypes);

            // The quotes are added here, so each custom value arrives as a ready-made list. For
            // example, subtypes A and B become 'A','B'. An empty group becomes '' rather than an
            // empty string. Only database_name goes through AddParameter.
            GetCommand(
                MethodBase.GetCurrentMethod(),
                transaction)
                .AddParameter("database_name", databaseName)
                .AddCustomParameter("OBJECT_SUBTYPES", $"'{string.Join("','", objectSubtypes)}'")
                .AddCustomParameter("TABLE_SUBTYPES", $"'{string.Join("','", tableSubtypes)}'")
                .AddCustomParameter("VIEW_SUBTYPES", $"'{string.Join("','", viewSubtypes)}'")
                .AddCustomParameter("STRUCTURE_SUBTYPES", $"'{string.Join("','", structureSubtypes)}'")
                .ExecuteNonQueryManaged();
        }

        public void ValidateImportColumnsTable(
            string databaseName,
            DbTransaction transaction = null)
        {
            // Column subtypes come from the ColumnSubtypes collection rather than GetSubtypes.
            // They are copied into a list once, so string.Join below does not re-run the
            // projection.
            var allItemSubtypeValues = new List<string>();
            allItemSubtypeValues.AddRange(
                SharedObjectSubtypeEnum.ColumnSubtypes.Select(
                (subtype) => SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column, subtype).ToUpperInvariant()));

            GetCommand(
                MethodBase.GetCurrentMethod(),
                transaction)
                .AddParameter("database_name", databaseName)
                .AddCustomParameter("ITEM_TYPES", $"'{string.Join("','", allItemSubtypeValues )}'")
                .ExecuteNonQueryManaged();
        }

        public void ValidateImportTablesKeysColumnsTable(
            string databaseName,
            DbTransaction transaction = null)
        {
            GetCommand(
                MethodBase.GetCurrentMethod(),
                transaction)
                .AddParameter("database_name", databaseName)
                .ExecuteNonQueryManaged();
        }

        public void ValidateImportTablesForeignKeysColumnsTable(
            string databaseName,
            DbTransaction transaction = null)
        {
            GetCommand(
                MethodBase.GetCurrentMethod(),
                transaction)
                .AddParameter("database_name", databaseName)
                .ExecuteNonQueryManaged();
        }

        public void ValidateImportProceduresTable(
            string databaseName,
            DbTransaction transaction = null)
        {
            // Procedures and functions are validated together. OBJECT_SUBTYPES lists the procedure
            // subtypes first and then the function subtypes, and each group is also sent alone
            // under its own name.
            var procedureSubtypes = SharedObjectSubtypeEnum.GetSubtypes(
                SharedObjectTypeEnum.ObjectType.Procedure).Select(
                (subtype) => SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Procedure, subtype).ToUpperInvariant());
            var functionSubtypes = SharedObjectSubtypeEnum.GetSubtypes(
                SharedObjectTypeEnum.ObjectType.Function).Select(
                (subtype) => SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Function, subtype).ToUpperInvariant());

            var objectSubtypes = new List<string>();
            objectSubtypes.AddRange(procedureSubtypes);
            objectSubtypes.AddRange(functionSubtypes);

            GetCommand(
                MethodBase.GetCurrentMethod(),
                transaction)
                .AddParameter("database_name", databaseName)
                .AddCustomParameter("OBJECT_SUBTYPES", $"'{string.Join("','", objectSubtypes)}'")
                .AddCustomParameter("PROCEDURE_SUBTYPES", $"'{string.Join("','", procedureSubtypes)}'")
                .AddCustomParameter("FUNCTION_SUBTYPES", $"'{string.Join("','", functionSubtypes)}'")
                .ExecuteNonQueryManaged();
        }

        public void ValidateImportProceduresParametersTable(
            string databaseName,
            DbTransaction transaction = null)
        {
            GetCommand(
                MethodBase.GetCurrentMethod(),
                transaction)
                .AddParameter("database_name", databaseName)
                .ExecuteNonQueryManaged();
        }

        public void ValidateImportTriggersTable(
            string databaseName,
            DbTransaction transaction = null)
        {
            // Trigger subtypes come from TriggerSubtypes and are sent under TRIGGER_TYPES. The
            // lazy query is enumerated just once, by string.Join.
            var triggerSubtypes = SharedObjectSubtypeEnum.TriggerSubtypes.Select(
                (subtype) => SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Trigger, subtype).ToUpperInvariant());

            GetCommand(
                MethodBase.GetCurrentMethod(),
                transaction)
                .AddParameter("database_name", databaseName)
                .AddCustomParameter("TRIGGER_TYPES", $"'{string.Join("','", triggerSubtypes)}'")
                .ExecuteNonQueryManaged();
        }

        public void InsertErrorsIntoImportErrorsTable(
            string databaseName,
            DbTransaction transaction = null)
        {
            GetCommand(
                MethodBase.GetCurrentMethod(),
                transaction)
                .AddParameter("database_name", databaseName)
                .ExecuteNonQueryManaged();
        }
    }
}
