/*
 * Adds the columns of the 6.0.3 schema change through AddColumnIfNotExists, which takes the table
 * name, column name, SQL type, trailing definition and transaction. Two relation-type columns go
 * on the TablesRelations table and a text column on Databases.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V6_0_3.Definition;
using Brivitro.Data.Sql.Base.Commands.Upgrade.Common;
using Brivitro.Data.Sql.Base.Configuration;
using static Brivitro.Data.Sql.Base.DatabaseDefinition.DatabaseHelper.Objects;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V6_0_3.Definition
{
    public class DefinitionCommandsBase<ConnectionType> : CommonCommands<ConnectionType>, IDefinitionCommands
        where ConnectionType : System.Data.Common.DbConnection, new()
    {
        public DefinitionCommandsBase(ConfigurationDataBase configurationData, string connectionString) : base(configurationData, "Upgrade.V6_0_3.Definition")
        {
        }
        
        public void AddFkTypeColumn(System.Data.Common.DbTransaction transaction = null)
        {
            // The named default lets a NOT NULL column be added to a table that already has rows.
            // SQL Server fills existing relations with N'MANY' here, and with N'ONE' for pk_type
            // below.
            AddColumnIfNotExists(TablesRelations.ObjectName,
                "fk_type",
                "NVARCHAR(15)",
                "CONSTRAINT [DF_tables_relations_fk_type] DEFAULT(N'MANY') NOT NULL",
                transaction);
        }
        
        public void AddPkTypeColumn(System.Data.Common.DbTransaction transaction = null)
        {
            AddColumnIfNotExists(TablesRelations.ObjectName,
                "pk_type",
                "NVARCHAR(15)",
                "CONSTRAINT [DF_tables_relations_pk_type] DEFAULT(N'ONE') NOT NULL",
                transaction);
        }

        public void AddDbmsVersionColumn(System.Data.Common.DbTransaction transaction = null)
        {
            // Nullable and without a default, so existing database rows simply get NULL.
            AddColumnIfNotExists(Databases.ObjectName, "dbms_version", "NVARCHAR(500)", "NULL", transaction);
        }
    }
}
