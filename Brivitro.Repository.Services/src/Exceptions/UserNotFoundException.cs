/*
 * Signals that a looked-up user was not found, with the three standard exception constructors.
 */
using System;

namespace Brivitro.Repository.Services.Exceptions;

public class UserNotFoundException : Exception
{
    public UserNotFoundException() { }

    public UserNotFoundException(string message) : base(message) { }

    public UserNotFoundException(string message, Exception inner) : base(message, inner) { }
}
