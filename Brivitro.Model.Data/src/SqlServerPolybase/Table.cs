/*
 * Links one external table to the remote schema and table name it reads within its DataSource.
 */
using System;

namespace Brivitro.Model.Data.SqlServerPolybase
{
    public class Table
    {
        public DataSource DataSource { get; set; }
        public string ExternalTableSchema { get; set; }
        public string ExternalTableName { get; set; }
        public string TableSchema { get; set; }
        public string TableName { get; set; }

        public Table(DataSource dataSource, string externalTableSchema, string externalTableName, string tableSchema, string tableName)
        {
            this.DataSource = dataSource;
            ExternalTableSchema = externalTableSchema;
            ExternalTableName = externalTableName;
            TableSchema = tableSchema;
            TableName = tableName;
        }

        public string TableNameWithUserInfoInPath
        {
            get
            {
                if (Uri.TryCreate(TableName, UriKind.Absolute, out Uri uri) && !string.IsNullOrEmpty(uri.UserInfo))
                {
                    return $"{uri.Scheme}://{uri.Host}/{uri.UserInfo}{uri.PathAndQuery}";
                }
                return TableName;
            }
        }
    }
}
