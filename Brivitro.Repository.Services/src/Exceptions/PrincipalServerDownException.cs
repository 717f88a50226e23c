/*
 * Signals an unreachable principal server, optionally naming the domain. Only the (domain,
 * message) constructor sets Domain; the others leave it null, and no inner-exception overload
 * exists.
 */
using System;

namespace Brivitro.Repository.Services.Exceptions;

public class PrincipalServerDownException : Exception
{
    public PrincipalServerDownException() { }

    public PrincipalServerDownException(string message) : base(message) { }


    public PrincipalServerDownException(string domain, string message) : base(message)
    {
        Domain = domain;
    }

    public string Domain { get; private set; }
}
