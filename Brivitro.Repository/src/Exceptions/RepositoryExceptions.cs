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
