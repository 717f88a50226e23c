/*
 * Plain node of the loop and sequence tree built by Package, holding the tasks directly inside it,
 * its child containers, a link to its parent (null at top level) and its package.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Brivitro.SSISConnector.DtsxParser
{
    public class Container
    {
        #region Properties

        public string Name { get; set; }
        public string Description { get; set; }
        public List<Task> Tasks { get; set; } = new List<Task>();
        public Container ParentContainer { get; set; }
        public List<Container> ChildContainers { get; set; } = new List<Container>();
        public Package Package { get; set; }
        #endregion
    }
}
