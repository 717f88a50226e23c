/*
 * Represents one executable task with its command text and connections, and builds a bracketed
 * path name from its chain of parent containers.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Brivitro.SSISConnector.DtsxParser
{
    public class Task
    {
        #region Properties

        public string Name { get; set; }
        public string Description { get; set; }
        public Package Package { get; set; }
        public Container ParentContainer { get; set; }
        public string Command { get; set; } = string.Empty;
        public List<Connection> Connections { get; set; } = new List<Connection>();

        #endregion

        #region Public methods

        /// <summary>
        /// Ancestors are prepended one by one, so task "Load" in container "Seq" inside "Loop"
        /// yields "[Loop].[Seq].[Load]", while a top-level task yields just "[Load]".
        /// </summary>
        public string GetDisplayName()
        {
            StringBuilder stringBuilder = new StringBuilder();

            if (this.ParentContainer == null)
            {
                return "[" + this.Name + "]";
            }
            else
            {
                GetDisplayName(stringBuilder, this.ParentContainer);
                stringBuilder.Append("[" + this.Name + "]");

                return stringBuilder.ToString();
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Inserts at position 0 before recursing upward, so each outer container ends up to the
        /// left of the inner one.
        /// </summary>
        void GetDisplayName(StringBuilder stringBuilder, Container container)
        {
            stringBuilder.Insert(0, "[" + container.Name + "]" + ".");

            if (container.ParentContainer != null)
            {
                GetDisplayName(stringBuilder, container.ParentContainer);
            }
        }

        #endregion
    }
}
