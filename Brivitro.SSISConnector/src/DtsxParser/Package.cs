/*
 * Turns DTSX XML into a package name, a tree of loop and sequence containers, and a flat list of
 * the package's tasks. Each load deserializes into PackageExecutable and takes the name from the
 * ObjectName attribute or else from the matching Property entry. It then walks the executable tree
 * twice, once to build containers and once to collect tasks. Containers must be set before Tasks,
 * since task collection reads the container tree, and calling a load again replaces all three
 * properties.
 */
using Brivitro.SSISConnector.DtsxParser.XmlModels;
using Brivitro.SSISConnector.DtsxParser.XmlModels.Tasks;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace Brivitro.SSISConnector.DtsxParser
{
    public class Package
    {
        #region Private fields 

        private const string PROPERTY_OBJECT_NAME = "ObjectName";

        #endregion

        #region Properties

        public string Name { get; private set; }
        public List<Task> Tasks { get; private set; }
        public List<Container> Containers { get; private set; }

        #endregion

        #region Public methods 

        public void LoadFromDtsx(string dtsxString)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(PackageExecutable));

            using (XmlReader reader = XmlReader.Create(new StringReader(dtsxString)))
            {
                PackageExecutable packageExecutable = (PackageExecutable)serializer.Deserialize(reader);
                // When the ObjectName attribute is missing, the first Property named ObjectName
                // supplies the name, or null if there is none.
                this.Name = packageExecutable.ObjectName != null 
                    ? packageExecutable.ObjectName
                    : packageExecutable.Property.Where(p => p.Name.Equals(PROPERTY_OBJECT_NAME))
                        .Select(p => p.Value).FirstOrDefault();
                // Built first, because GetTasksInPackage gathers container tasks from
                // this.Containers.
                this.Containers = GetContainersInPackage(packageExecutable);
                this.Tasks = GetTasksInPackage(packageExecutable);
            }
        }

        public void LoadFromDtsxStream(Stream stream)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(PackageExecutable));

            using (XmlReader reader = XmlReader.Create(stream))
            {
                PackageExecutable packageExecutable = (PackageExecutable)serializer.Deserialize(reader);
                this.Name = packageExecutable.ObjectName != null
                    ? packageExecutable.ObjectName
                    : packageExecutable.Property.Where(p => p.Name.Equals(PROPERTY_OBJECT_NAME))
                        .Select(p => p.Value).FirstOrDefault();
                this.Containers = GetContainersInPackage(packageExecutable);
                this.Tasks = GetTasksInPackage(packageExecutable);
            }
        }

        #endregion

        #region Private data methods

        /// <summary>
        /// Result order is every task found inside containers, depth first with each container's
        /// own tasks before its children's, followed by the top-level executables that are not
        /// loops or sequences. For a package whose Sequence S holds task A, next to a top-level
        /// task B, the list is A, B.
        /// </summary>
        private List<Task> GetTasksInPackage(PackageExecutable package)
        {
            List<Task> tasks = new List<Task>();
            if (this.Containers == null)
            {
                this.Containers = GetContainersInPackage(package);
            }
            foreach (Container container in this.Containers)
            {
                GetTasksInContainer(container, tasks);
            }
            foreach (var nonPackageExecutable in package.Executables)
            {
                Task task = GetTask(nonPackageExecutable, package);
                if (task != null)
                {
                    tasks.Add(task);
                }
            }

            return tasks;
        }

        private void GetTasksInContainer(Container container, List<Task> tasks)
        {
            tasks.AddRange(container.Tasks);
            foreach (Container childContainer in container.ChildContainers)
            {
                this.GetTasksInContainer(childContainer, tasks);
            }
        }

        /// <summary>
        /// Returns null for FORLOOP, FOREACHLOOP and SEQUENCE executables, since GetContainers
        /// turns those into containers. Every other type, including one whose type resolves to
        /// null, is built by TaskFactory and gets the given parent container.
        /// </summary>
        private Task GetTask(NonPackageExecutable nonPackageExecutable, PackageExecutable packageExecutable,
            Container parentContainer = null)
        {
            if (nonPackageExecutable.GetExecutableType() != Shared.ExecutableType.ExecutableTypeEnum.FORLOOP &&
                nonPackageExecutable.GetExecutableType() != Shared.ExecutableType.ExecutableTypeEnum.FOREACHLOOP &&
                nonPackageExecutable.GetExecutableType() != Shared.ExecutableType.ExecutableTypeEnum.SEQUENCE)
            {
                Task task = TaskFactory.CreateTask(nonPackageExecutable, packageExecutable, this); 
                if (parentContainer != null)
                {
                    task.ParentContainer = parentContainer;
                }

                return task;
            }

            return null;
        }

        /// <summary>
        /// Only the direct children of the package root are walked here; GetContainers recurses
        /// from there.
        /// </summary>
        private List<Container> GetContainersInPackage(PackageExecutable package)
        {
            List<Container> containers = new List<Container>();
            foreach (NonPackageExecutable nonPackageExecutable in package.Executables)
            {
                GetContainers(nonPackageExecutable, package, containers);
            }

            return containers;
        }

        /// <summary>
        /// Adds the containers found at or below the executable to childContainers. A loop or
        /// sequence becomes a new Container whose direct task children go into its Tasks and whose
        /// descendants are walked with it as parent, so nested containers land in its
        /// ChildContainers. For any other executable, its children are walked against the same list
        /// with a null parent, so a container found below it is recorded at that level with no
        /// ParentContainer.
        /// </summary>
        private void GetContainers(NonPackageExecutable nonPackageExecutable, PackageExecutable packageExecutable,
            List<Container> childContainers, Container parentContainer = null)
        {
            Container container = null;
            if (nonPackageExecutable.GetExecutableType() == Shared.ExecutableType.ExecutableTypeEnum.FORLOOP ||
                nonPackageExecutable.GetExecutableType() == Shared.ExecutableType.ExecutableTypeEnum.FOREACHLOOP ||
                nonPackageExecutable.GetExecutableType() == Shared.ExecutableType.ExecutableTypeEnum.SEQUENCE)
            {
                container = new Container(); 
                container.Name = nonPackageExecutable.ObjectName;
                container.Description = nonPackageExecutable.Description;
                container.Package = this; 

                if (parentContainer != null) 
                {
                    container.ParentContainer = parentContainer;
                }

                childContainers.Add(container);
            }

            // Inside a container, each child is tried both as a task and as a container. GetTask
            // rejects container types and GetContainers creates a Container only for them, so each
            // child is recorded once.
            foreach (var exe in nonPackageExecutable.Executables)
            {
                if (container != null) // loop is container
                {
                    Task task = GetTask(exe, packageExecutable, container);
                    if (task != null) // its executable
                    {
                        container.Tasks.Add(task); 
                    }
                    GetContainers(exe, packageExecutable, container.ChildContainers, container);
                }
                else // loop is not container
                {
                    GetContainers(exe, packageExecutable, childContainers, container);
                }
            }
        }

        #endregion
    }
}
