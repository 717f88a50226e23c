/*
 * Fills the shared configuration for this provider: SQL files are read under "SqlFiles" from this
 * assembly. Each constructor stores the connection string, timeout and separator, then installs
 * the CE-aware string-parameter hook.
 */
using System;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.Reflection;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.SqlServerCe.Support;

namespace Brivitro.Data.Sql.SqlServerCe.Configuration
{
	public class ConfigurationData : ConfigurationDataBase
	{
		public ConfigurationData(string connectionString, int commandsTimeout) : base()
		{
			this.SqlFilesPath = "SqlFiles";
			this.Assembly = Assembly.GetExecutingAssembly();
			this.ConnectionString = connectionString;
			this.CommandsTimeout = commandsTimeout;
			// The default separator is "GO" on its own line, framed by the platform's newline.
			this.CommandsSeparator = Environment.NewLine + "GO" + Environment.NewLine;
			// This assigns a static function, so it stays in effect for later parameter building
			// after this object is gone.
			SqlCommandExtensions.ApplyExtensions();
		}

		public ConfigurationData(string connectionString, Type connectionType,
			string filenameSuffixByConnectionType, int commandsTimeout, string commandsSeparator) :
			base(connectionType, filenameSuffixByConnectionType)
		{
			this.SqlFilesPath = "SqlFiles";
			this.Assembly = Assembly.GetExecutingAssembly();
			this.ConnectionString = connectionString;
			this.CommandsTimeout = commandsTimeout;
			this.CommandsSeparator = commandsSeparator;
			SqlCommandExtensions.ApplyExtensions();
		}
	}
}
