/*
 * Declares one read of database object metadata for an id and an object class string.
 */
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Repository.Services.DTO;

namespace Brivitro.Repository.Services.Features.Metadata.Interfaces;

public interface IMetadataService
{
    Task<DatabaseObjectMetadataDTO> Get(int id, string objectClass, CancellationToken ct = default);
}
