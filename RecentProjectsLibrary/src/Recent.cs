/*
 * Keeps a most-recent-first list of projects, serialized as a recent element holding project
 * elements. AddProject moves a matching project to the front, or inserts a new one after dropping
 * the oldest once the cap is reached.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Linq;

namespace RecentProjectsLibrary
{
    [XmlRoot("recent")]
public class Recent
{
    [XmlElement("project")]
    public List<RecentProject> Projects { get; set; }

    public void AddProject(RecentProject project)
    {
        if (project == null)
            return;
        // Contains and Remove use RecentProject.Equals, so the passed object replaces the stored
        // entry with the same type, server and database.
        if (Projects.Contains(project))
        {
            Projects.Remove(project);
            Projects.Insert(0, project);
            return;
        }

        if (Projects.Count >= RecentProjectsHelper.MAX_RECENT_PROJECTS)
        {
            var lastProject = Projects.LastOrDefault();
            if (lastProject == null)
                return;
            Projects.Remove(lastProject);
        }

        Projects.Insert(0, project);
    }

    public void RemoveProject(RecentProject project)
    {
        if (project == null)
            return;
        Projects.Remove(project);
    }
}
}
