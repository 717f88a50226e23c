/*
 * Defines a query request with no input whose result is a collection of strings listing the
 * database types that support data quality.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Persistence.Common.Errors;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;

namespace Brivitro.Application.Features.DataQuality.Columns.Queries.GetDataQualitySupportedDatabaseTypes;

public sealed class GetDataQualitySupportedDatabaseTypesQuery
    : IQueryRequest<CollectionResponse<string>>
{
}
