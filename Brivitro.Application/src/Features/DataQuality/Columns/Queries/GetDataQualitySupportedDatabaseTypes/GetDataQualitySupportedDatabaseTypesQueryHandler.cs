/*
 * Answers the supported types query without touching storage. It wraps the strings from
 * GetTypeStringsSupportsDataQuality, imported statically from SharedDatabaseTypeEnum, in a
 * CollectionResponse and returns an already completed successful Result.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;
using static Brivitro.Shared.Enums.SharedDatabaseTypeEnum;

namespace Brivitro.Application.Features.DataQuality.Columns.Queries.GetDataQualitySupportedDatabaseTypes;

internal sealed class GetDataQualitySupportedDatabaseTypesQueryHandler
    : IQueryRequestHandler<GetDataQualitySupportedDatabaseTypesQuery, CollectionResponse<string>>
{
    public Task<Result<CollectionResponse<string>>> Handle(
        GetDataQualitySupportedDatabaseTypesQuery request,
        CancellationToken cancellationToken)
    {
        var supportedDatabaseTypes = new CollectionResponse<string>(
            GetTypeStringsSupportsDataQuality());
        // Nothing is awaited, so the completed task comes from Task.FromResult and the
        // cancellation token goes unused.
        return Task.FromResult(Result.Success(supportedDatabaseTypes));
    }
}
