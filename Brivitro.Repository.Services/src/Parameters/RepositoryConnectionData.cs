/*
 * Connection details for a repository database; validation requires server, login, password and
 * database name, while the port may stay null.
 */
using System.ComponentModel.DataAnnotations;

namespace Brivitro.Repository.Services.Parameters;

public class RepositoryConnectionData
{
    [Required]
    public string ServerName { get; set; }

    public int? Port { get; set; }

    [Required]
    public string Login { get; set; }

    [Required]
    public string Password { get; set; }

    [Required]
    public string Database { get; set; }
}
