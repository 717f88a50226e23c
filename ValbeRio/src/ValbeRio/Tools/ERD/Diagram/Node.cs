using System;
using System.Drawing;
using ValbeRio.Tools.ERD.Canvas;

namespace ValbeRio.Tools.ERD.Diagram
{
    /// <summary>
    /// A box of the diagram: its centre position and size. Moving it raises Changed.
    /// </summary>
    public class Node : IChangeable
    {
        private Point position;

        public Node(Point position, Size size)
        {
            this.position = position;
            Size = size;
        }

        public Point Position
        {
            get { return position; }
            set
            {
                if (position == value)
                    return;
                position = value;
                Changed?.Invoke(this, EventArgs.Empty);
            }
        }

        public Size Size { get; set; }

        public event EventHandler Changed;
    }
}
