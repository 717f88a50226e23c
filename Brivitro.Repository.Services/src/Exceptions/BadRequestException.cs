/*
 * Signals a malformed or unacceptable request, with the three standard exception constructors.
 */
using System;

namespace Brivitro.Repository.Services.Exceptions;

public class BadRequestException : Exception
{
    public BadRequestException() { }

    public BadRequestException(string message) : base(message) { }

    public BadRequestException(string message, Exception inner) : base(message, inner) { }
}
