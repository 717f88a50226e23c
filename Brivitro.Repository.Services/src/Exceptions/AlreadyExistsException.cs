/*
 * Signals that an item being created already exists; offers the three standard exception
 * constructors.
 */
using System;

namespace Brivitro.Repository.Services.Exceptions;

public class AlreadyExistsException : Exception
{
    public AlreadyExistsException() { }

    public AlreadyExistsException(string message) : base(message) { }

    public AlreadyExistsException(string message, Exception inner) : base(message, inner) { }
}
