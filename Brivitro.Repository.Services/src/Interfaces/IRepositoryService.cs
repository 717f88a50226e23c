/*
 * Declares setup and maintenance operations on the repository database, covering its creation,
 * connection, upgrade and inspection. Most operations are asynchronous;
 * FindCompatibleRepositoryVersionFor and GetConnectionString are synchronous. Several operations
 * take a connection type with a login and password instead of a RepositoryConnection.
 */
using Brivitro.Repository.RepositoryAccess;
using Brivitro.Repository.Services.DTO;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Repository.Services.Interfaces;

/// <summary>
/// Repository service used only when there is separation turned off
/// <para>Ignores configure database and works on repository</para>
/// </summary>
public interface IRepositoryService
{
    /// <summary>
    /// Create new repository
    /// </summary>
    /// <param name="connection">Connection data</param>
    /// <param name="createDedicatedUser">Create technical user</param>
    public Task CreateRepository(RepositoryConnection connection, bool createDedicatedUser = false);

    /// <summary>
    /// Has the same shape as CreateRepository: a connection plus a createDedicatedUser flag that
    /// defaults to false.
    /// </summary>
    public Task SetRepository(RepositoryConnection connection, bool createDedicatedUser = false);

    public Task UpgradeRepository(RepositoryConnectionTypeEnum.RepositoryConnectionType repositoryConnectionType,
        string login, string password);

    /// <summary>
    /// The answer comes back wrapped in Result of bool rather than as a bare bool.
    /// </summary>
    public Task<Result<bool>> IsDboDefaultSchema(
        RepositoryConnectionTypeEnum.RepositoryConnectionType repositoryConnectionType, string login,
        string password);

    public Task<string> SearchLocalServerName();

    public Task<int> CountRepositoryUsers();

    /// <summary>
    /// This overload counts users through an explicit connection string instead of the connection
    /// the parameterless overload uses.
    /// </summary>
    public Task<int> CountRepositoryUsers(string connectionString);

    /// <summary>
    /// password is optional and defaults to null.
    /// </summary>
    public Task CreateFirstAccount(bool windowsAuthentication, string login, string password = null);

    public Task<bool> IsIntegratedSecurityOnly();

    public Task<bool> CheckLoginExists(string login);
    
    public Task<RepositoryInfoDTO> GetRepositoryInfo();
    
    public Task<IEnumerable<DatabaseUpdateLogDTO>> GetDatabaseUpdateLog();

    /// <summary>
    /// Maps an application Version to a RepositoryVersion synchronously.
    /// </summary>
    public RepositoryVersion FindCompatibleRepositoryVersionFor(Version appVersion);
    public string GetConnectionString();
}
