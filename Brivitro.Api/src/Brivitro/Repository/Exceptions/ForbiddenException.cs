using System;

namespace Brivitro.Repository.Exceptions
{
    /// <summary>
    /// The signed-in user may not do what the request asks; the API's exception handler answers 403.
    /// </summary>
    public class ForbiddenException : Exception
    {
        public ForbiddenException() { }

        public ForbiddenException(string message) : base(message) { }

        public ForbiddenException(string message, Exception inner) : base(message, inner) { }
    }
}
