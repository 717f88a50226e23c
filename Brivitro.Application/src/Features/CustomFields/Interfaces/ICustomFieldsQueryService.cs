/*
 * Returns every custom field as a collection response, wrapped in a Result so failures are
 * reported without exceptions.
 */
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.CustomFields;

namespace Brivitro.Application.Features.CustomFields.Interfaces;
public interface ICustomFieldsQueryService
{
    Task<Result<CollectionResponse<CustomFieldResponse>>> GetAllAsync(CancellationToken cancellationToken = default);
}
