/*
 * Declares the data source for the database grid: rows and a row count that both take a
 * CustomSieveModel, and statistics that take only a cancellation token.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.Services.Features.Databases.DTO;

namespace Brivitro.Repository.Services.Features.Databases.Interfaces
{
    public interface IDatabasesDataProvider
    {
        Task<IList<DatabaseGridRowDTO>> GetAllDatabaseGridRows(CustomSieveModel customSieveModel, CancellationToken cancellationToken = default);
        Task<int> GetAllDatabaseGridRowCount(CustomSieveModel sieveModel, CancellationToken cancellationToken = default);
        Task<IList<DatabaseGridStatisticsDTO>> GetAllDatabaseGridStatistics(CancellationToken cancellationToken = default);
    }
}
