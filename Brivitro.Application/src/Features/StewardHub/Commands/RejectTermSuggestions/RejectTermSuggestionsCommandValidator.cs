/*
 * Applies the same per-id check to each term suggestion id; an empty list passes because it has no
 * elements.
 */
using Brivitro.Application.Common.Validations;
using FluentValidation;

namespace Brivitro.Application.Features.StewardHub.Commands.RejectTermSuggestions;

public class RejectTermSuggestionsCommandValidator : AbstractValidator<RejectTermSuggestionsCommand>
{
    public RejectTermSuggestionsCommandValidator()
    {
        RuleForEach(cmd => cmd.SuggestionIds).MustBeValidId();
    }
}
