/*
 * Applies the id check to each suggestion id; an empty list has no elements and passes.
 */
using Brivitro.Application.Common.Validations;
using FluentValidation;

namespace Brivitro.Application.Features.StewardHub.Commands.RejectPKSuggestions;

public class RejectPKSuggestionsCommandValidator : AbstractValidator<RejectPKSuggestionsCommand>
{
    public RejectPKSuggestionsCommandValidator()
    {
        RuleForEach(cmd => cmd.SuggestionIds).MustBeValidId();
    }
}
