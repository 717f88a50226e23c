/*
 * Definition, external and linked-source ids, function type, language, status and source of a
 * program; only FunctionType can be reassigned after construction.
 */
namespace Brivitro.Public.Models.Public.v1.Features.Programs.Responses;

public class ProgramProperties
{
    public string Definition { get; init; }

    public string ExternalId { get; init; }

    public string FunctionType { get; set; }

    public string Language { get; init; }

    public int? LinkedSourceId { get; init; }

    public string Status { get; init; }

    public string Source { get; init; }
}
