/*
 * Fills a database row the way the SQL Server base class does, then overwrites the row's type with
 * the SQL Server 2000 value.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Data.SqlClient;
using ValbeRio.Classes;
using ValbeRio.Classes.Synchronize;

namespace ValbeRio.Tools.CommandLine.Xml.Connections
{
    public class SqlServer2000Connection : SqlServerConnection
    {
        public override void SetDataInDatabaseRow(DatabaseRow databaseRow)
        {
            base.SetDataInDatabaseRow(databaseRow);
            databaseRow.Type = Enums.DatabaseTypeEnum.DatabaseType.SqlServer_2000;
        }
    }
}
