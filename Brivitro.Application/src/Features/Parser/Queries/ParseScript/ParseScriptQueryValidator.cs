/*
 * Requires a non-empty Script and a DatabaseType that passes the shared database-type rule.
 */
using Brivitro.Application.Common.Validations;
using FluentValidation;

namespace Brivitro.Application.Features.Parser.Queries.ParseScript;

public class ParseScriptQueryValidator : AbstractValidator<ParseScriptQuery>
{
    public ParseScriptQueryValidator()
    {
        RuleFor(query => query.Script)
            .NotEmpty();

        RuleFor(query => query.DatabaseType).MustBeValidDatabaseType();
    }
}
