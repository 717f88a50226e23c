/*
 * Declares an asynchronous lookup of one SchemaUpdates entity by id. The database and object
 * schema update query interfaces both extend it.
 */
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Counts
{
    public interface IBaseSchemaUpdatesQueryService
    {
        Task<SchemaUpdates> GetSchemaUpdate(int id);
    }
}
