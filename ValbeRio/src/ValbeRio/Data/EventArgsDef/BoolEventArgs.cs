using System;

namespace ValbeRio.Data.EventArgsDef
{
    /// <summary>
    /// Event data carrying one flag (the login pages tell their host whether Next is allowed).
    /// </summary>
    public class BoolEventArgs : EventArgs
    {
        public bool Value { get; private set; }

        public BoolEventArgs(bool value)
        {
            Value = value;
        }
    }
}
