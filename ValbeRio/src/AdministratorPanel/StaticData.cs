/*
 * Holds the command set and license helper shared across the panel, both created for one database
 * type and connection string.
 */
using Brivitro.Data.Commands;
using Brivitro.Data.Commands.Enums;
using Brivitro.Data.Factories;
using LicenseHelperLibrary;

namespace AdministratorPanel
{
    public static class StaticData
    {
        public static CommandsSetBase Commands { get; private set; }

        public static LicenseHelper LicenseHelper { get; private set; }

        /// <summary>
        /// Must run before either property is read; calling it again replaces both.
        /// </summary>
        public static void Initialize(DatabaseType databaseType, string connectionString)
        {
            Commands = CommandsFactory.GetCommands(databaseType, connectionString);
            LicenseHelper = new LicenseHelper();
            LicenseHelper.Initialize(databaseType, connectionString);
        }
    }
}
