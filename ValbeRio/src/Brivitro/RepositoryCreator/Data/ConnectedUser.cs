namespace Brivitro.RepositoryCreator.Data
{
    /// <summary>
    /// A session connected to the repository database, shown in the upgrade page's grid
    /// (columns Host, Login, Application).
    /// </summary>
    public class ConnectedUser
    {
        public string Host { get; set; }
        public string Login { get; set; }
        public string Application { get; set; }
    }
}
