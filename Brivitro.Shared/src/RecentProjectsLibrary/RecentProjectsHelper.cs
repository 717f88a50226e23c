/*
 * Keeps the recent-projects list in a recent.xml file under the roaming application data folder.
 * Add, Remove and Replace each make sure the current file exists, deserialize the whole Recent
 * list, change it, then truncate the file and serialize it back; they swallow every exception, so
 * a failed change gives no signal. GetList instead reads project elements one at a time, drops
 * those that fail, and resets a current-version file it cannot read. PreviousRecentFileExists
 * stores in lastRecentVersion the version that GetPreviousVersionList and
 * CreateRecentFromPreviousVersion read, so it has to run before them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.RecentProjectsLibrary
{
    /// <summary>
    /// Each major version keeps its own file under application data, for example "Brivitro
    /// 8\recent.xml"; every write goes to the current major version's file.
    /// </summary>
    public static class RecentProjectsHelper
    {
        public const int MAX_RECENT_PROJECTS = 10;        

        /// <summary>
        /// Major part of the executing assembly's version, e.g. 8 for 8.x, which selects the
        /// "Brivitro 8" folder for every write.
        /// </summary>
        private static readonly int applicationMajorVersion = Assembly.GetExecutingAssembly().GetName().Version.Major;

        /// <summary>
        /// Zero until PreviousRecentFileExists finds a file; then the newest major version whose
        /// file holds projects.
        /// </summary>
        private static int lastRecentVersion;

        public static bool HasRecentProjects(int programVersion)
        {
            // The current file is checked for existence but read with programVersion; the fallback
            // search also sets lastRecentVersion as a side effect.
            if (File.Exists(RecentProjectsHelper.GetRecentFilePath(applicationMajorVersion)) && RecentProjectsHelper.GetList(programVersion, null).Count > 0)
                return true;
            else
                return RecentProjectsHelper.PreviousRecentFileExists() ? RecentProjectsHelper.GetPreviousVersionList(null).Count > 0 : false;
        }

        public static string GetRecentFilePath(int programVersion)
        {
            try
            {
                var applicationDataFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                // Gives "<ApplicationData>\Brivitro <programVersion>\recent.xml", or an empty
                // string when the folder is unavailable or resolving it throws.
                return string.IsNullOrWhiteSpace(applicationDataFolderPath) ? string.Empty : Path.Combine(applicationDataFolderPath, $"Brivitro {programVersion}", "recent.xml");
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Adds Project to Recent configuration file
        /// </summary>
        public static void Add(RecentProject project)
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Recent));
                RecentProjectsHelper.CreateEmptyFileIfNecessary();
                Recent recent;
                using (FileStream fs = File.OpenRead(RecentProjectsHelper.GetRecentFilePath(applicationMajorVersion)))
                {
                    // Deserializing the whole Recent throws on any malformed entry, and the catch
                    // below then drops the change.
                    recent = (Recent)serializer.Deserialize(fs);
                    recent.AddProject(project);
                }
                // The read stream is already closed; FileMode.Truncate needs an existing file,
                // which CreateEmptyFileIfNecessary guaranteed.
                using (var fs = File.Open(RecentProjectsHelper.GetRecentFilePath(applicationMajorVersion), FileMode.Truncate))
                {
                    serializer.Serialize(fs, recent);
                }
            }
            catch { }
        }

        /// <summary>
        /// Removes Project from Recent
        /// </summary>
        public static void Remove(RecentProject project)
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Recent));
                RecentProjectsHelper.CreateEmptyFileIfNecessary();
                Recent recent;
                using (FileStream fs = File.OpenRead(RecentProjectsHelper.GetRecentFilePath(applicationMajorVersion)))
                {
                    recent = (Recent)serializer.Deserialize(fs);
                    recent.RemoveProject(project);
                }
                using (FileStream fs = File.Open(RecentProjectsHelper.GetRecentFilePath(applicationMajorVersion), FileMode.Truncate))
                {
                    serializer.Serialize(fs, recent);
                }
            }
            catch { }
        }

        /// <summary>
        /// Replaces <paramref name="oldProject"/> with <paramref name="newProject"/> in Recent configuration 
        /// </summary>
        public static void Replace(RecentProject oldProject, RecentProject newProject)
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Recent));
                RecentProjectsHelper.CreateEmptyFileIfNecessary();
                Recent recent;
                using (FileStream fs = File.OpenRead(RecentProjectsHelper.GetRecentFilePath(applicationMajorVersion)))
                {
                    recent = (Recent)serializer.Deserialize(fs);
                    recent.ReplaceProject(oldProject, newProject, true);
                }
                using (FileStream fs = File.Open(RecentProjectsHelper.GetRecentFilePath(applicationMajorVersion), FileMode.Truncate))
                {
                    serializer.Serialize(fs, recent);
                }
            }
            catch { }
        }

        /// <summary>
        /// Checks if <paramref name="project"/> exists in Recent
        /// </summary>
        /// <param name="project">Project to check</param>
        public static bool Exists(RecentProject project)
        {
            // Unlike the other operations there is no try/catch, so an unreadable file or
            // malformed XML throws to the caller.
            XmlSerializer serializer = new XmlSerializer(typeof(Recent));
            RecentProjectsHelper.CreateEmptyFileIfNecessary();
            using(FileStream fs = File.OpenRead(RecentProjectsHelper.GetRecentFilePath(applicationMajorVersion)))
            {
                var recent = (Recent)serializer.Deserialize(fs);
                return recent.ProjectExists(project);
            }
        }

        public static bool PreviousRecentFileExists()
        {
            bool previousExists = false;
            // Walks down from the current major version, itself included, to 4; e.g. at 8 with
            // project-holding files only for 7 and 5, version 7 is chosen.
            for (int i = applicationMajorVersion; i >= 4; i--)
            {
                string recentFilePath = RecentProjectsHelper.GetRecentFilePath(i);
                if (File.Exists(recentFilePath) &&
                    RecentProjectsHelper.RecentFileHasProjects(i))
                {
                    previousExists = true;
                    lastRecentVersion = i;
                    break;
                }
            }
            return previousExists;
        }

        public static void CreateRecentFromPreviousVersion()
        {
            var folder = Path.GetDirectoryName(RecentProjectsHelper.GetRecentFilePath(applicationMajorVersion));
            if (!Directory.Exists(folder))
                Directory.CreateDirectory(folder);
            // Copies the older XML unchanged over the current file; with lastRecentVersion still 0
            // this would load the "Brivitro 0" path.
            var doc = XDocument.Load(RecentProjectsHelper.GetRecentFilePath(lastRecentVersion));
            doc.Save(RecentProjectsHelper.GetRecentFilePath(applicationMajorVersion));
        }

        public static List<RecentProject> GetPreviousVersionList(Color? subtitleColor)
        {
            return GetList(lastRecentVersion, subtitleColor);
        }

        public static List<RecentProject> GetList(int majorVersion, Color? subtitleColor)
        {
            try
            {
                // Creates the current version's file even when another version is being read.
                RecentProjectsHelper.CreateEmptyFileIfNecessary();
                var recent = TryDeserialize(majorVersion);
                var projectList = recent?.Projects;
                foreach (var project in projectList)
                {
                    // SubtitleColor is not stored, so every loaded entry gets the given colour or
                    // grey 128,128,128.
                    project.SubtitleColor = subtitleColor ?? Color.FromArgb(128, 128, 128);
                }
                return projectList;
            }
            catch (Exception)
            {
                // Any failure, a null project list included, yields an empty list instead of an
                // exception.
                return new List<RecentProject>();
            }
        }
        private static Recent TryDeserialize(int majorVersion)
        {
            try
            {
                var recentProjects = new List<RecentProject>();
                // Deserializing each element on its own keeps one bad entry from discarding the
                // rest; only InvalidOperationException, which XmlSerializer throws for content it
                // cannot map, is skipped per element.
                XmlSerializer projectSerializer = new XmlSerializer(typeof(RecentProject));
                // A missing file or malformed XML throws here and reaches the outer catch.
                var projects = RecentProjectsHelper.GetRecentProjectsFromFile(majorVersion);
                foreach(var element in projects)
                {
                    try
                    {
                        recentProjects.Add((RecentProject)projectSerializer.Deserialize(element.CreateReader()));
                    }
                    catch (InvalidOperationException)
                    {
                        //do not add this element if it cannot be deserialized
                    }
                }
                return new Recent(recentProjects);
            }
            catch (Exception)
            {
                // When the current version's file cannot be read, it is reset to an empty list and
                // read again; an unreadable older version's file yields an empty list.
                if (majorVersion != RecentProjectsHelper.applicationMajorVersion)
                    return new Recent(new List<RecentProject>());
                // After the reset the file holds only an empty root, so the retry reads no
                // projects; if the reset itself throws, the exception leaves this method.
                RecentProjectsHelper.CreateEmptyFileIfNecessary(true);
                return RecentProjectsHelper.TryDeserialize(RecentProjectsHelper.applicationMajorVersion);
            }
        }

        /// <summary>
        /// Ensures the folder and an indented UTF-8 "&lt;recent&gt;&lt;/recent&gt;" file for the
        /// current major version; passing true overwrites an existing file with that empty list.
        /// </summary>
        private static void CreateEmptyFileIfNecessary(bool fileExists = false)
        {
            var folderPath = Path.GetDirectoryName(RecentProjectsHelper.GetRecentFilePath(applicationMajorVersion));
            if (!Directory.Exists(folderPath))
                Directory.CreateDirectory(folderPath);
            if (fileExists || !File.Exists(RecentProjectsHelper.GetRecentFilePath(applicationMajorVersion)))
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml("<recent></recent>");
                using (XmlTextWriter xtw = new XmlTextWriter(RecentProjectsHelper.GetRecentFilePath(applicationMajorVersion), Encoding.UTF8))
                {
                    xtw.Formatting = System.Xml.Formatting.Indented;
                    doc.Save(xtw);
                }
            }
        }

        /// <summary>
        /// Only XmlException counts as having no projects; I/O errors propagate to
        /// PreviousRecentFileExists.
        /// </summary>
        private static bool RecentFileHasProjects(int majorVersion)
        {
            try
            {
                return RecentProjectsHelper.GetRecentProjectsFromFile(majorVersion).Any();
            }
            catch (XmlException)
            {
                return false;
            }
        }

        private static IEnumerable<XElement> GetRecentProjectsFromFile(int majorVersion)
        {
            // Expects a root named "recent" with "project" children; any other root yields no
            // elements, and a missing file throws from XDocument.Load.
            return XDocument.Load(RecentProjectsHelper.GetRecentFilePath(majorVersion)).Elements("recent").Elements("project");
        }
    }
}
