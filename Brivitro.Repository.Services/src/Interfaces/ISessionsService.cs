using System;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Interfaces;

/// <summary>
/// Service for logging in sessions
/// </summary>
public interface ISessionsService
{
    /// <summary>
    /// Logs both successful and failed logins through isCorrect. The user token is optional.
    /// </summary>
    Task<int> InsertAsync(string login, string authentication, bool isCorrect, string ip, string userAgent,
        string productVersion, Guid? userToken = null);
}
