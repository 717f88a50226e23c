// Stands in for the Sieve package (not served here): errors raised when SieveOptions.ThrowExceptions is set.
using System;

namespace Sieve.Exceptions
{
    public class SieveException : Exception
    {
        public SieveException(string message, Exception innerException = null)
            : base(message, innerException)
        {
        }
    }

    /// <summary>A filter or sort name that is neither a mapped property nor a custom method.</summary>
    public class SieveMethodNotFoundException : SieveException
    {
        public SieveMethodNotFoundException(string methodName, string message)
            : base(message)
        {
            MethodName = methodName;
        }

        public string MethodName { get; }
    }
}
