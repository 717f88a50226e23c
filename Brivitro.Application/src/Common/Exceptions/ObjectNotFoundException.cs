/*
 * Plain Exception subtype offering the three usual constructors, so callers can attach a message
 * and an inner exception as the cause.
 */
using System;

namespace Brivitro.Application.Common.Exceptions;

public class ObjectNotFoundException : Exception
{
    public ObjectNotFoundException()
    {
    }

    public ObjectNotFoundException(string message)
        : base(message)
    {
    }

    public ObjectNotFoundException(string message, Exception inner)
        : base(message, inner)
    {
    }
}
