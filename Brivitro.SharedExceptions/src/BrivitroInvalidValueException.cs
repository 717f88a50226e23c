/*
 * Signals an invalid value and offers the three usual exception constructors, one of them wrapping
 * an inner cause.
 */
using System;

namespace Brivitro.SharedExceptions
{
    public class BrivitroInvalidValueException : Exception
    {
        public BrivitroInvalidValueException() { }
        public BrivitroInvalidValueException(string message) : base(message) { }
        public BrivitroInvalidValueException(string message, Exception inner) : base(message, inner) { }
    }
}
