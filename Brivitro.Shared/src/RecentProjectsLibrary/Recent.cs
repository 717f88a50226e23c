using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Brivitro.Shared.RecentProjectsLibrary
{
    [XmlRoot("recent")]
    public class Recent
    {
        public Recent() { }

        /// <summary>
        /// The list is stored as given, not copied. The parameterless constructor leaves Projects
        /// null, so it must be set, for example by XML deserialization, before any method is
        /// called.
        /// </summary>
        public Recent(List<RecentProject> projects)
        {
            Projects = projects;
        }

        [XmlElement("project")]
        public List<RecentProject> Projects { get; set; }

        /// <summary>
        /// Adds most recent project to list. If there are more than 10, the oldest loses its space on the list.
        /// </summary>
        /// <param name="project"></param>
        public void AddProject(RecentProject project)
        {
            if (project == null)
            {
                return;
            }

            // Contains and Remove use RecentProject's equality, so an existing entry is moved to
            // the front instead of being duplicated.
            if (Projects.Contains(project))
            {
                Projects.Remove(project);
                Projects.Insert(0, project);
                return;
            }

            // Limited to ten entries: the last one, the oldest, is dropped before the insert. If
            // that last entry is null, nothing is added.
            if (Projects.Count >= RecentProjectsHelper.MAX_RECENT_PROJECTS)
            {
                var last = Projects.LastOrDefault();
                if (last == null)
                {
                    return;
                }

                Projects.Remove(last);
            }

            Projects.Insert(0, project);
        }

        public void RemoveProject(RecentProject project)
        {
            if (project == null)
            {
                return;
            }

            Projects.Remove(project);
        }

        /// <summary>
        /// Replace project on recent projects list. Useful if changing e.g. server location or < v4.0 project to v4.0 location
        /// </summary>
        /// <param name="oldProject">Recent project for replacement</param>
        /// <param name="newProject">New recent project to be placed</param>
        /// <param name="deleteDuplicated">Auto-delete other occurence in List, if exists</param>
        public void ReplaceProject(RecentProject oldProject, RecentProject newProject, bool deleteDuplicated = false)
        {
            if (oldProject == null || newProject == null)
            {
                return;
            }

            var indexOfOldProject = Projects.IndexOf(oldProject);
            if (indexOfOldProject == -1)
            {
                return;
            }

            // The duplicate is removed before writing at the saved index. If it sat before the old
            // entry, the saved index is moved back by one so the old entry's slot is replaced.
            if (Projects.Contains(newProject) && deleteDuplicated)
            {
                var indexOfDuplicate = Projects.IndexOf(newProject);
                if (indexOfDuplicate != indexOfOldProject)
                {
                    Projects.RemoveAt(indexOfDuplicate);
                    if (indexOfDuplicate < indexOfOldProject)
                    {
                        indexOfOldProject--;
                    }
                }
            }

            Projects[indexOfOldProject] = newProject;
        }

        public bool ProjectExists(RecentProject project)
        {
            if (project == null)
            {
                return false;
            }

            return Projects.IndexOf(project) != -1;
        }
    }
}
