/*
 * Plain Exception subtype with parameterless and message constructors, distinguished by type
 * alone.
 */
using System;

namespace Brivitro.Application.Common.Exceptions;

public class BrivitroForbiddenException : Exception
{
    public BrivitroForbiddenException()
    {
    }

    public BrivitroForbiddenException(string msg) : base(msg)
    {
    }
}
