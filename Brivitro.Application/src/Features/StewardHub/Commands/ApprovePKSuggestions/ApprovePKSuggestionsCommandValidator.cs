/*
 * Requires a non-empty list of suggestions to approve. Each entry must have a valid suggestion id
 * and a non-empty PkName.
 */
using Brivitro.Application.Common.Validations;
using FluentValidation;

namespace Brivitro.Application.Features.StewardHub.Commands.ApprovePKSuggestions;

public class ApprovePKSuggestionsCommandValidator : AbstractValidator<ApprovePKSuggestionsCommand>
{
    public ApprovePKSuggestionsCommandValidator()
    {
        // ChildRules with RuleForEach(list => list) applies the per-item rules to every element of
        // the list.
        this.RuleFor(setUserCFToObjectsCommand => setUserCFToObjectsCommand.SuggestionsToApprove).NotEmpty().ChildRules(suggestionList =>
        {
            suggestionList.RuleForEach(list => list).ChildRules(suggestion =>
            {
                suggestion.RuleFor(s => s.SuggestionId).MustBeValidId();
                suggestion.RuleFor(s => s.PkName).NotEmpty();
            });
        });
    }
}
