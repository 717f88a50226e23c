namespace RecentProjectsLibrary
{
    /// <summary>
    /// Represents the type of a project.
    /// </summary>
    public enum RecentProjectType
    {
        /// <summary>
        /// The project is a file.
        /// </summary>
        File,
        /// <summary>
        /// The project type is a repository.
        /// </summary>
        Repository
    }
}
