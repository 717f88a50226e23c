/*
 * Marks a project as file-based or server-based; order sets ImageIndex.
 */
namespace RecentProjectsLibrary
{
    public enum RepositoryType
    {
        File,
        Repository
    }
}
