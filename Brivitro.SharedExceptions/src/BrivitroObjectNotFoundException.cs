/*
 * Signals that a requested object was not found; its one constructor needs a message.
 */
using System;

namespace Brivitro.SharedExceptions
{
    public class BrivitroObjectNotFoundException : Exception
    {
        public BrivitroObjectNotFoundException(string message) : base(message) { }
    }
}
