/*
 * Loads progress figures for documented objects, either across the whole set or for one object by
 * id, optionally narrowed to a custom field. Each method hands GetCommand the current method and
 * the transaction, with the "Select.Progress" group given to the base constructor. It then binds
 * its arguments and maps the result rows to ProgressWithIdAndTypeObject for the bulk queries or
 * ProgressObject for the single-object ones. The class keeps no fields of its own.
 */
using System.Collections.Generic;
using System.Data.Common;
using Brivitro.Data.Base.Interfaces.Select.Progress;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDbDataReader;
using System.Reflection;
using Brivitro.Model.Data.Progress;
using Brivitro.Shared.Enums;

namespace Brivitro.Data.Sql.Base.Commands.Select.Progress
{
    public class ProgressCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IProgressCommands
        where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// Takes no arguments, so the command runs as configured and returns progress rows carrying
        /// an id and a type for every row it yields.
        /// </summary>
        public List<ProgressWithIdAndTypeObject> GetProgress(DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .ExecuteForObjects<ProgressWithIdAndTypeObject>();
        }

        /// <summary>
        /// Returns the same id-and-type rows as GetProgress; since it passes its own method to
        /// GetCommand, the two can differ in what they select.
        /// </summary>
        public List<ProgressWithIdAndTypeObject> GetProgressForTablesViewsAndColumns(DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .ExecuteForObjects<ProgressWithIdAndTypeObject>();
        }

        /// <summary>
        /// The field name and the name to join on go through AddCustomParameter rather than
        /// AddParameter, under the upper-case keys CUSTOM_FIELD and FIELD_NAME_TO_JOIN that the
        /// command must expect.
        /// </summary>
        public List<ProgressWithIdAndTypeObject> GetProgressForCustomField(string fieldName, string fieldNameToJoin, 
            DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddCustomParameter("CUSTOM_FIELD", fieldName)
                .AddCustomParameter("FIELD_NAME_TO_JOIN", fieldNameToJoin)
                .ExecuteForObjects<ProgressWithIdAndTypeObject>();
        }

        /// <summary>
        /// The nullable object type is turned into its string form by
        /// SharedObjectTypeEnum.TypeToString before binding, so the type parameter carries text
        /// rather than the enum value.
        /// </summary>
        public List<ProgressObject> GetProgressForProcedure(int objectId, SharedObjectTypeEnum.ObjectType? objectType, 
            DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("id", objectId)
                .AddParameter("type", SharedObjectTypeEnum.TypeToString(objectType))
                .ExecuteForObjects<ProgressObject>();
        }

        public List<ProgressObject> GetProgressForTable(int objectId, SharedObjectTypeEnum.ObjectType? objectType, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("id", objectId)
                .AddParameter("type", SharedObjectTypeEnum.TypeToString(objectType))
                .ExecuteForObjects<ProgressObject>();
        }

        public List<ProgressObject> GetProgressForModule(int objectId, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("id", objectId)
                .ExecuteForObjects<ProgressObject>();
        }

        /// <summary>
        /// Unlike its neighbours, the transaction has no default here, so every caller must pass
        /// one, even if it is null.
        /// </summary>
        public List<ProgressObject> GetSingleTableViewAndColumnsProgress(int objectId, 
            SharedObjectTypeEnum.ObjectType? objectType, DbTransaction transaction)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("id", objectId)
                .AddParameter("type", SharedObjectTypeEnum.TypeToString(objectType))
                .ExecuteForObjects<ProgressObject>();
        }

        /// <summary>
        /// The table, module, view and object custom-field variants all bind the same three values:
        /// the id as a named parameter and the two field names as custom parameters; they differ
        /// only in the method passed to GetCommand.
        /// </summary>
        public List<ProgressObject> GetProgressForTableCustomField(int objectId, string fieldName, 
            string fieldNameToJoin, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("id", objectId)
                .AddCustomParameter("CUSTOM_FIELD", fieldName)
                .AddCustomParameter("FIELD_NAME_TO_JOIN", fieldNameToJoin)
                .ExecuteForObjects<ProgressObject>();
        }

        public List<ProgressObject> GetProgressForModuleCustomField(int objectId, string fieldName, 
            string fieldNameToJoin, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("id", objectId)
                .AddCustomParameter("CUSTOM_FIELD", fieldName)
                .AddCustomParameter("FIELD_NAME_TO_JOIN", fieldNameToJoin)
                .ExecuteForObjects<ProgressObject>();
        }

        public List<ProgressObject> GetProgressForViewCustomField(int objectId, string fieldName, 
            string fieldNameToJoin, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("id", objectId)
                .AddCustomParameter("CUSTOM_FIELD", fieldName)
                .AddCustomParameter("FIELD_NAME_TO_JOIN", fieldNameToJoin)
                .ExecuteForObjects<ProgressObject>();
        }
        public List<ProgressObject> GetProgressForObjectCustomField(int objectId, string fieldName,
            string fieldNameToJoin, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("id", objectId)
                .AddCustomParameter("CUSTOM_FIELD", fieldName)
                .AddCustomParameter("FIELD_NAME_TO_JOIN", fieldNameToJoin)
                .ExecuteForObjects<ProgressObject>();
        }

        /// <summary>
        /// Combines the procedure lookup with the custom-field form, binding the id, the type
        /// string and both custom field keys, in that order.
        /// </summary>
        public List<ProgressObject> GetProgressForProcedureCustomField(int objectId,
            SharedObjectTypeEnum.ObjectType? objectType, string fieldName, string fieldNameToJoin,
            DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("id", objectId)
                .AddParameter("type", SharedObjectTypeEnum.TypeToString(objectType))
                .AddCustomParameter("CUSTOM_FIELD", fieldName)
                .AddCustomParameter("FIELD_NAME_TO_JOIN", fieldNameToJoin)
                .ExecuteForObjects<ProgressObject>();
        }

        /// <summary>
        /// View and term lookups bind just the id, with no type, unlike GetProgressForTable and
        /// GetProgressForProcedure.
        /// </summary>
        public List<ProgressObject> GetProgressForView(int objectId, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("id", objectId)
                .ExecuteForObjects<ProgressObject>();
        }

        public List<ProgressObject> GetProgressForTerm(int objectId, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("id", objectId)
                .ExecuteForObjects<ProgressObject>();
        }

        /// <summary>
        /// Only CUSTOM_FIELD is bound here; the term form takes no join field name, unlike the
        /// other custom-field variants.
        /// </summary>
        public List<ProgressObject> GetProgressForTermCustomField(int objectId, string fieldName,
                    DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("id", objectId)
                .AddCustomParameter("CUSTOM_FIELD", fieldName)
                .ExecuteForObjects<ProgressObject>();
        }

        public ProgressCommandsBase(
            ConfigurationDataBase configurationData,
            string connectionString)
            : base(configurationData, "Select.Progress")
        {

        }

    }
}
