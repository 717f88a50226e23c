namespace RunDemoLibrary
{
    /// <summary>
    /// The repository sign-in that the demo server hands back for a new demo database.
    /// </summary>
    public class LoginData
    {
        public string Host { get; private set; }
        public string Database { get; private set; }
        public string Login { get; private set; }
        public string Password { get; private set; }

        public LoginData(string host, string database, string login, string password)
        {
            Host = host;
            Database = database;
            Login = login;
            Password = password;
        }
    }
}
