namespace Brivitro.Repository.Exceptions;

/// <summary>The given database can not serve as this application's repository.</summary>
public class RepositoryNotSupportedException : Exception
{
    public RepositoryNotSupportedException(string message) : base(message) { }
}

/// <summary>A repository is configured already; it is not set up twice.</summary>
public class RepositoryAlreadyConfiguredException : Exception
{
    public RepositoryAlreadyConfiguredException(string message) : base(message) { }
}

/// <summary>The server knows no Windows user or group of this name.</summary>
public class WindowsAuthNameNotFoundException : Exception
{
    public WindowsAuthNameNotFoundException(string username, string message) : base(message)
    {
        Username = username;
    }

    public string Username { get; }
}

/// <summary>The name is not a complete Windows name (domain\username).</summary>
public class WindowsAuthNameFormatException : Exception
{
    public WindowsAuthNameFormatException(string username, string message) : base(message)
    {
        Username = username;
    }

    public string Username { get; }
}
