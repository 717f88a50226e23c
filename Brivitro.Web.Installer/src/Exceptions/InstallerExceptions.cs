using System;

namespace Brivitro.Web.Installer.Exceptions;

/// <summary>No IIS site has the given name.</summary>
public class ServerSiteNotExistsException : Exception
{
    public ServerSiteNotExistsException() : base("The Microsoft IIS (web server) site does not exist.") { }
}

/// <summary>No IIS application pool has the given name.</summary>
public class ServerPoolNotExistsException : Exception
{
    public ServerPoolNotExistsException() : base("The Microsoft IIS (web server) application pool does not exist.") { }
}

/// <summary>The TCP endpoint could not be opened or is already in use.</summary>
public class TcpEndpointException : Exception
{
    public TcpEndpointException(string message) : base(message) { }

    public TcpEndpointException(string message, Exception innerException) : base(message, innerException) { }
}

/// <summary>A result was asked for a task that has not run.</summary>
public class TaskNotRanException : Exception
{
    public TaskNotRanException() : base("The task has not run yet.") { }
}

/// <summary>A result was stored for a task that already has one.</summary>
public class TaskAlreadyRanException : Exception
{
    public TaskAlreadyRanException() : base("The task has already run.") { }
}
