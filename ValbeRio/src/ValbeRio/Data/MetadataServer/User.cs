using System.Data.Common;

namespace ValbeRio.Data.MetadataServer
{
    /// <summary>
    /// Represents a database user.
    /// </summary>
    public class User
    {        
        /// <summary>
        /// Gets or sets the login of user.
        /// </summary>
        public string Login { get; set; }
        /// <summary>
        /// Gets or sets the host of user (in MySQL).
        /// </summary>
        public string Host { get; set; }      
        /// <summary>
        /// Creates a new instance of the <see cref="User"/> class with given <paramref name="login">login</paramref> and <paramref name="host">host</paramref>.
        /// </summary>
        public User(string login, string host)
        {
            // Both values are stored as given, with no null or empty check, so callers must pass
            // an empty or null host for databases that do not tie accounts to a host.
            Login = login;
            Host = host;
        }               
    }
}
