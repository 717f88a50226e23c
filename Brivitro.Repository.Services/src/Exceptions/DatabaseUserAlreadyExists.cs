/*
 * Signals that a database user already exists; offers the three standard exception constructors.
 */
using System;

namespace Brivitro.Repository.Services.Exceptions;

public class DatabaseUserAlreadyExists : Exception
{
    public DatabaseUserAlreadyExists() { }

    public DatabaseUserAlreadyExists(string message) : base(message) { }

    public DatabaseUserAlreadyExists(string message, Exception inner) : base(message, inner) { }
}
