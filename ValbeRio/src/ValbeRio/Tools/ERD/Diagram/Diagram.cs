using System.Collections.Generic;
using ValbeRio.Tools.ERD.Canvas;

namespace ValbeRio.Tools.ERD.Diagram
{
    /// <summary>
    /// The diagram's drawing layers by name ("Nodes" holds the nodes), each in drawing order.
    /// </summary>
    public class Diagram
    {
        public IDictionary<string, CanvasList<string, IChangeable>> Layers { get; } = new Dictionary<string, CanvasList<string, IChangeable>>
        {
            ["Nodes"] = new CanvasList<string, IChangeable>()
        };
    }
}
