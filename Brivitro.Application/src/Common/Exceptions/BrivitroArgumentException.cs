/*
 * Argument exception subtype offering parameterless and message-only constructors.
 */
using System;

namespace Brivitro.Application.Common.Exceptions;

public class BrivitroArgumentException : ArgumentException
{
    public BrivitroArgumentException()
    {
    }

    public BrivitroArgumentException(string msg) : base(msg)
    {
    }
}
