/*
 * Declares an asynchronous, cancellable source of a SqlParameter array for use in queries.
 */
using Microsoft.Data.SqlClient;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Interfaces;

public interface IGlobalSQLParametersProvider
{
    Task<SqlParameter[]> GetQueryParametersAsync(CancellationToken ct = default);
}
