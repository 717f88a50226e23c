/*
 * An Exception subclass whose only constructor passes a message to the base class.
 */
using System;

namespace ValbeRio.Tools.ERD.Diagram.Layout.Tools.Exceptions
{
    public class GraphCycleException:Exception
    {
        public GraphCycleException(string msg)
            : base(msg)
        {
        }
    }
}
