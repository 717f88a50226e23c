/*
 * Keeps a per-version list of recent projects in an XML file under the user's application data
 * folder, one folder per major program version. Add and Remove each load the current version's
 * file, change it through Recent and write it back. GetList and HasRecentProjects read it, and the
 * current file is created empty first when missing. PreviousRecentFileExists searches older
 * version folders and records the newest one with projects in lastRecentVersion.
 * GetPreviousVersionList and CreateRecentFromPreviousVersion read that field, so they need the
 * search to run first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using RecentProjectsLibrary;
using System.Drawing;

namespace RecentProjectsLibrary
{
public static class RecentProjectsHelper
{
    public const int MAX_RECENT_PROJECTS = 10;
    /// <summary>
    /// Major version of this assembly; every write goes to this version's file.
    /// </summary>
    private static readonly int majorVersion = Assembly.GetExecutingAssembly().GetName().Version.Major;
    /// <summary>
    /// Set only by PreviousRecentFileExists; it stays 0 until that search finds a file.
    /// </summary>
    private static int lastRecentVersion;

    /// <summary>
    /// For programVersion 10 this gives "&lt;AppData&gt;\Brivitro 10\recent.xml"; it returns an
    /// empty string when the folder can't be resolved or the lookup throws.
    /// </summary>
    public static string GetRecentFilePath(int programVersion)
    {
        try
        {
            var appPath = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            if (string.IsNullOrWhiteSpace(appPath))
                return string.Empty;
            return Path.Combine(appPath, $"Brivitro {programVersion}", "recent.xml");
        }
        catch (Exception ex)
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Any failure, including a malformed file, is swallowed and leaves the list unchanged.
    /// </summary>
    public static void Add(RecentProject project)
    {
        try
        {
            XmlSerializer serializer = new XmlSerializer(typeof(Recent));
            // The file must exist before it is read, and FileMode.Truncate below fails on a
            // missing file.
            CreateEmptyFileIfNecessary();
            Recent recentProjects;
            using (FileStream inStream = File.OpenRead(GetRecentFilePath(majorVersion)))
            {
                recentProjects = (Recent)serializer.Deserialize(inStream);
                recentProjects.AddProject(project);
            }

            // The read stream is closed before this point, so the same file can be reopened and
            // truncated for the rewrite.
            using (FileStream outStream = File.Open(GetRecentFilePath(majorVersion), FileMode.Truncate))
            {
                serializer.Serialize(outStream, recentProjects);
            }
        }
        catch 
        {

        }
    }

    public static void Remove(RecentProject project)
    {
        try
        {
            XmlSerializer serializer = new XmlSerializer(typeof(Recent));
            CreateEmptyFileIfNecessary();
            Recent recentProjects;
            using (FileStream inStream = File.OpenRead(GetRecentFilePath(majorVersion)))
            {
                recentProjects = (Recent)serializer.Deserialize(inStream);
                recentProjects.RemoveProject(project);
            }

            using (FileStream outStream = File.Open(GetRecentFilePath(majorVersion), FileMode.Truncate))
            {
                serializer.Serialize(outStream, recentProjects);
            }
        }
        catch
        {

        }
    }

    /// <summary>
    /// True when the current file has projects, or when an earlier version's file with projects is
    /// found; that second case also sets lastRecentVersion.
    /// </summary>
    public static bool HasRecentProjects(int programVersion)
    {
        return (File.Exists(GetRecentFilePath(majorVersion)) && GetList(programVersion, null).Count > 0) ||
               PreviousRecentFileExists() && GetPreviousVersionList(null).Count > 0;
    }

    public static bool PreviousRecentFileExists()
    {
        bool exists = false;
        // The search counts down from the current version, including it, and stops at 4. With
        // version 10, an empty file for 10 and projects in 9, it stops at 9.
        for (int i = majorVersion; i >= 4; i--)
        {
            if (RecentFileHasProjects(GetRecentFilePath(i)))
            {
                exists = true;
                lastRecentVersion = i;
                break;
            }
        }
        return exists;

    }

    /// <summary>
    /// Malformed XML counts as having no projects, but other read errors are not caught here.
    /// </summary>
    private static bool RecentFileHasProjects(string path)
    {
        try
        {
            // Only "project" children of a root named "recent" count.
            return File.Exists(path) && XDocument.Load(path).Elements("recent").Elements("project").Any();
        }
        catch (XmlException)
        {
            return false;
        }
    }

    public static void CreateRecentFromPreviousVersion()
    {
        string directory = Path.GetDirectoryName(GetRecentFilePath(majorVersion));
        if (!Directory.Exists(directory))
        {
            Directory.CreateDirectory(directory);
        }
        // Copies the file found by PreviousRecentFileExists over the current version's file.
        XDocument.Load(GetRecentFilePath(lastRecentVersion)).Save(GetRecentFilePath(majorVersion));
    }
    public static List<RecentProject> GetPreviousVersionList(Color? subtitleColor)
    {
        return GetList(lastRecentVersion, subtitleColor);
    }

    public static List<RecentProject> GetList(int majorVersion, Color? subtitleColor)
    {
        try
        {
            CreateEmptyFileIfNecessary();
            var responses = TryDeserialize(majorVersion);
            var allRepositoriesList = responses?.Projects;
            // the inner class uses some fields that should be initialized in the other place in the code, here we need to prevent throwing errors in other places
            foreach (var project in allRepositoriesList)
                project.SubtitleColor = subtitleColor ?? Color.FromArgb(128, 128, 128);
            // When TryDeserialize returns null, the loop above throws and the catch returns an
            // empty list instead.
            return allRepositoriesList;
        }
        catch (Exception ex)
        {
            return new List<RecentProject>();
        }
    }

    /// <summary>
    /// A failed read of the current version's file replaces it with an empty list and reads again.
    /// A failed read of any other version gives null.
    /// </summary>
    private static Recent TryDeserialize(int majorVersion)
    {
        Recent line = null; 
        try
        {
            XmlSerializer serializer = new XmlSerializer(typeof(Recent));
            using (FileStream inStream = File.OpenRead(GetRecentFilePath(majorVersion)))
            {
                line = (Recent)serializer.Deserialize(inStream);
            }
            return line;
        }
        catch (Exception exception)
        {
            // something goes wrong - let's try to recreate the file
            if (majorVersion != RecentProjectsHelper.majorVersion)
                return null;
            CreateEmptyFileIfNecessary(fileExists: true);
            return TryDeserialize(majorVersion); // try again 
        }
    }

    private static void CreateEmptyFileIfNecessary(bool fileExists = false)
    {
        string directory = Path.GetDirectoryName(GetRecentFilePath(majorVersion));
        if (!Directory.Exists(directory))
        {
            Directory.CreateDirectory(directory);
        }
        // fileExists forces the overwrite even when a file is present, which is how a corrupt file
        // gets reset.
        if (fileExists ||
            !File.Exists(GetRecentFilePath(majorVersion)))
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<recent></recent>");
            using (XmlTextWriter writer = new XmlTextWriter(GetRecentFilePath(majorVersion), Encoding.UTF8))
            {
                writer.Formatting = Formatting.Indented;
                doc.Save(writer);
            }
        }
    }
}
}
