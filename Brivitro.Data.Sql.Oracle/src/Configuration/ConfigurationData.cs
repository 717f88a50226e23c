/*
 * Points SqlFilesPath at "SqlFiles" in the executing assembly, stores the connection string, and
 * installs the Oracle parameter translator.
 */
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Sql.Oracle.Support;
using System.Reflection;

namespace Brivitro.Data.Sql.Oracle.Configuration
{
    public class ConfigurationData : ConfigurationDataBase
    {
        public ConfigurationData(string connectionString)
        {
            this.SqlFilesPath = "SqlFiles";
            this.Assembly = Assembly.GetExecutingAssembly();
            this.ConnectionString = connectionString;
            // This sets a static hook, so every instance installs the same process-wide
            // translator.
            SqlCommandExtensions.ApplyExtensions();
        }
    }
}
