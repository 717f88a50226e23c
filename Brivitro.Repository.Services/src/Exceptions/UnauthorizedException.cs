/*
 * Signals a failed authorization check, with the three standard exception constructors.
 */
using System;

namespace Brivitro.Repository.Services.Exceptions;

public class UnauthorizedException : Exception
{
    public UnauthorizedException() { }

    public UnauthorizedException(string message) : base(message) { }

    public UnauthorizedException(string message, Exception inner) : base(message, inner) { }
}
