/*
 * Holds the shared error returned when a program cannot be found.
 */
using Brivitro.Persistence.Common.Errors;

namespace Brivitro.Application.Features.Programs.Errors;

public static class ProgramErrors
{
    public static readonly ApplicationError notFound = new ("NOT_FOUND", "Program not found.");
}
