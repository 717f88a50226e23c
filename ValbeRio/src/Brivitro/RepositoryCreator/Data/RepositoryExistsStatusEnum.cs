namespace Brivitro.RepositoryCreator.Data
{
    /// <summary>
    /// What the welcome page finds under the given database name: no database, an empty database,
    /// a repository, or a failure to tell (the wizard then stays on the welcome page).
    /// </summary>
    public enum RepositoryExistsStatusEnum
    {
        NotExists,
        ExistsEmpty,
        Exists,
        Error
    }
}
