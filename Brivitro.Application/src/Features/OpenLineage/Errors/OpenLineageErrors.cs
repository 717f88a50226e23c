/*
 * Holds the shared error with code INVALID_JSON_FORMAT, returned when an OpenLineage event fails
 * JSON handling.
 */
using Brivitro.Persistence.Common.Errors;

namespace Brivitro.Application.Features.OpenLineage.Errors;

public static class OpenLineageErrors
{
    public static readonly ApplicationError invalidJsonFormat = new(
        "INVALID_JSON_FORMAT",
        "Invalid JSON format of OpenLineage event");
}
