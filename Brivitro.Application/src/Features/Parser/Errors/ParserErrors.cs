/*
 * Defines the application error with code UNKNOWN_DATABASE_LANGUAGE, used for database languages
 * the parser does not support.
 */
using Brivitro.Persistence.Common.Errors;

namespace Brivitro.Application.Features.Parser.Errors;

public static class ParserErrors
{
    public static readonly ApplicationError notSupportedDatabaseLanguage = new("UNKNOWN_DATABASE_LANGUAGE", "Database language is not supported");
}
