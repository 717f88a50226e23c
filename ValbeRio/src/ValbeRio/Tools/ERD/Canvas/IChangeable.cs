using System;

namespace ValbeRio.Tools.ERD.Canvas
{
    /// <summary>
    /// An element of the diagram canvas that reports its own changes (CanvasList passes them on).
    /// </summary>
    public interface IChangeable
    {
        event EventHandler Changed;
    }
}
