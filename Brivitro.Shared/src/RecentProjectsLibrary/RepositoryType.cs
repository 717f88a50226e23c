namespace Brivitro.Shared.RecentProjectsLibrary
{
    /// <summary>
    /// Implicit values: Local (written "File") is 0 and Repository is 1. Reordering the members changes them.
    /// </summary>
    public enum RepositoryType
    {
        [System.Xml.Serialization.XmlEnum("File")] Local, Repository
    }
}
