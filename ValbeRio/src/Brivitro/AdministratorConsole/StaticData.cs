using Brivitro.Data.Commands;
using Brivitro.Data.Commands.Enums;
using Brivitro.Data.Factories;
using Brivitro.LicenseHelperLibrary.Repository;

namespace Brivitro.AdministratorConsole
{
    /// <summary>
    /// Static data which need to be shared between components etc. Mostly used for limiting need to pass references during initialization.
    /// </summary>
    public static class StaticData
    {
        public static CommandsSetBase Commands { get; private set; }

        public static LicenseHelper LicenseHelper { get; private set; }

        /// <summary>
        /// Should be filled when starting app.
        /// </summary>
        public static void Initialize(DatabaseType databaseType, string connectionString)
        {
            // Both properties stay null until this runs. A later call replaces them with instances
            // for the new database type and connection string.
            Commands = CommandsFactory.GetCommands(databaseType, connectionString);
            LicenseHelper = new LicenseHelper();
            LicenseHelper.Initialize(databaseType, connectionString);
        }
    }
}
