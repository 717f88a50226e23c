/*
 * Declares the schema-definition steps of the 10.0 upgrade. It creates tables for table
 * statistics, column values, configuration and sessions. It adds columns to the existing tables,
 * columns and databases tables for statistics, profiling results, value ranges, string-length
 * measures and value-list settings. Each step returns nothing and takes only an optional
 * transaction, so a caller can run them all under one transaction.
 */
using System.Data.Common;
using Brivitro.Shared.Enums;

namespace Brivitro.Data.Base.Interfaces.Upgrade.V10_0.Definition
{
    public interface IDefinitionCommands
    {
        void CreateTablesStatsTable(DbTransaction transaction = null);
        void CreateColumnValuesTable(DbTransaction transaction = null);
        void CreateConfigurationTable(DbTransaction transaction = null);
        /// <summary>
        /// The three Stats members add statistics fields to the tables table: source, row count and
        /// datetime.
        /// </summary>
        void AddStatsSourceInTablesTable(DbTransaction transaction = null);
        void AddStatsRowCountInTablesTable(DbTransaction transaction = null);
        void AddStatsDatetimeInTablesTable(DbTransaction transaction = null);
        /// <summary>
        /// From here through AddRefreshAtImportInColumnsTable, every member adds one profiling
        /// field to the columns table. Because each field is a separate call, a caller can add or
        /// skip fields one at a time.
        /// </summary>
        void AddProfilingDateInColumnsTable(DbTransaction transaction = null);
        void AddProfilingDataTypeInColumnsTable(DbTransaction transaction = null);
        void AddRowCountInColumnsTable(DbTransaction transaction = null);
        void AddValuesNullRowCountInColumnsTable(DbTransaction transaction = null);
        void AddValuesEmptyRowCountInColumnsTable(DbTransaction transaction = null);
        void AddValuesDistinctRowCountInColumnsTable(DbTransaction transaction = null);
        void AddValuesNondistinctRowCountInColumnsTable(DbTransaction transaction = null);
        void AddValuesDefaultRowCountInColumnsTable(DbTransaction transaction = null);
        void AddValuesUniqueValuesRowCountInColumnsTable(DbTransaction transaction = null);
        /// <summary>
        /// Numeric minimum, maximum, average, standard deviation and variance each get their own
        /// member, and separate string and date minimum and maximum members follow.
        /// </summary>
        void AddValueMinInColumnsTable(DbTransaction transaction = null);
        void AddValueMaxInColumnsTable(DbTransaction transaction = null);
        void AddValueAvgInColumnsTable(DbTransaction transaction = null);
        void AddValueStddevInColumnsTable(DbTransaction transaction = null);
        void AddValueVarInColumnsTable(DbTransaction transaction = null);
        void AddValueMinStringInColumnsTable(DbTransaction transaction = null);
        void AddValueMaxStringInColumnsTable(DbTransaction transaction = null);
        void AddValueMinDateInColumnsTable(DbTransaction transaction = null);
        void AddValueMaxDateInColumnsTable(DbTransaction transaction = null);
        void AddStringLenghtAvgInColumnsTable(DbTransaction transaction = null);
        void AddStringLengthMinInColumnsTable(DbTransaction transaction = null);
        void AddStringLengthMaxInColumnsTable(DbTransaction transaction = null);
        void AddStringLengthStddevInColumnsTable(DbTransaction transaction = null);
        void AddStringLenghtVarInColumnsTable(DbTransaction transaction = null);
        void AddValuesListModeInColumnsTable(DbTransaction transaction = null);
        void AddValuesListRowsCountInColumnsTable(DbTransaction transaction = null);
        void AddRefreshAtImportInColumnsTable(DbTransaction transaction = null);
        void AddPerspectiveNameInDatabases(DbTransaction transaction = null);
        void CreateSessionsTable(DbTransaction transaction = null);
        void AddMissingColumnsInTables(DbTransaction transaction = null);
    }
}
