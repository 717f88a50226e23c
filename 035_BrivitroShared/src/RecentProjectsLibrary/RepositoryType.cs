namespace Brivitro.Shared.RecentProjectsLibrary
{
    /// <summary>
    /// Implicit values: File is 0 and Repository is 1. Reordering the members changes them.
    /// </summary>
    public enum RepositoryType
    {
        File, Repository
    }
}
