/*
 * Declares an asynchronous lookup of the details of a single schema update, identified by
 * updateId.
 */
using System.Threading.Tasks;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.DTO;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces
{
    public interface ISchemaUpdateDetailsService
    {
        Task<SchemaUpdateDetailsDTO> GetDetails(int updateId);
    }
}
