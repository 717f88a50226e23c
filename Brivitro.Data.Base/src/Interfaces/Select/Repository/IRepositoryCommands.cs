using Brivitro.Model.Data.Repository;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Select.Repository
{
    /// <summary>
    /// Reads repository-level metadata. The repository string passed to
    /// GetRepositoryDocumentations, CheckRepository and GetRepositoryData is a name like those
    /// returned by GetRepositories. CheckRepository returns a list rather than a bool, so callers
    /// judge validity from its rows.
    /// </summary>
    public interface IRepositoryCommands
    {
        /// <summary>
        /// Gets all versions 
        /// </summary>
        /// <param name="transaction"></param>
        /// <returns></returns>
        List<RepositoryDetailsObject> GetAllVersions(DbTransaction transaction = null);
        /// <summary>
        /// Gets all repository documentations
        /// </summary>
        /// <param name="transaction"></param>
        /// <returns></returns>
        List<RepositoryDocumentationObject> GetRepositoryDocumentations(string repository, DbTransaction transaction = null);
        /// <summary>
        /// Gets all repository names
        /// </summary>
        /// <param name="transaction"></param>
        /// <returns></returns>
        List<string> GetRepositories(DbTransaction transaction = null);
        /// <summary>
        /// Checks if repository is valid
        /// </summary>
        /// <returns></returns>
        List<RepositoryObject> CheckRepository(string repository, DbTransaction transaction = null);
        /// <summary>
        /// Checks if web portal is connected
        /// </summary>
        /// <returns></returns>
        bool GetIsWebPortalConnected(DbTransaction transaction = null);

        /// <summary>
        /// Gets the data for the named repository, optionally within the given transaction.
        /// </summary>
        RepositoryData GetRepositoryData(string repository, DbTransaction transaction = null);
        /// <summary>
        /// Checks if database is placed on Microsoft Azure
        /// </summary>
        /// <returns></returns>
        bool IsServerOnAzure(DbTransaction transaction = null);
    }
}
