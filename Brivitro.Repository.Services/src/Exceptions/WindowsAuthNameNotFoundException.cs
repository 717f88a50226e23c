/*
 * Signals that a Windows authentication name could not be found and keeps that username for the
 * handler.
 */
using System;

namespace Brivitro.Repository.Services.Exceptions;
public class WindowsAuthNameNotFoundException : Exception
{
    public string Username { get; private set; }

    public WindowsAuthNameNotFoundException(string username, string message) : base(message)
    {
        Username = username;
    }
}
