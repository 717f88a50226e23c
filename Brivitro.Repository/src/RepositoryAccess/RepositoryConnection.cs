namespace Brivitro.Repository.RepositoryAccess;

/// <summary>
/// The server, database and credentials a repository is created or set up with.
/// </summary>
public class RepositoryConnection
{
    public string ServerName { get; set; }

    /// <summary>Null or 1433 means the default port.</summary>
    public int? Port { get; set; }

    public string Database { get; set; }

    public RepositoryConnectionTypeEnum.RepositoryConnectionType RepositoryConnectionType { get; set; }

    /// <summary>Not used with Windows authentication.</summary>
    public string Login { get; set; }

    public string Password { get; set; }
}
