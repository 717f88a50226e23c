/*
 * Signals a badly formatted Windows authentication name and keeps the offending username for the
 * handler.
 */
using System;

namespace Brivitro.Repository.Services.Exceptions;
public class WindowsAuthNameFormatException : Exception
{
    public string Username { get; private set; }

    public WindowsAuthNameFormatException(string username, string message) : base(message)
    {
        Username = username;
    }
}
