/*
 * An Exception subclass that adds no members, with the three usual constructors passing message
 * and inner exception to the base.
 */
using System;

namespace Brivitro.LicenseHelperLibrary
{
    public class IncorrectKeyException : Exception
    {
        public IncorrectKeyException()
        {
        }

        public IncorrectKeyException(string message)
            : base(message)
        {
        }

        public IncorrectKeyException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
