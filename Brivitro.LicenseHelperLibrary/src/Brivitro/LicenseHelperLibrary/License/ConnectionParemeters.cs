using Brivitro.Data.Commands.Enums;

namespace Brivitro.LicenseHelperLibrary.License
{
    /// <summary>
    /// The repository that a licence key is checked against: its kind and its connection string.
    /// </summary>
    public class ConnectionParemeters
    {
        public DatabaseType? RepositoryType { get; private set; }
        public string ConnectionString { get; private set; }

        public ConnectionParemeters(DatabaseType? repositoryType, string connectionString)
        {
            RepositoryType = repositoryType;
            ConnectionString = connectionString;
        }
    }
}
