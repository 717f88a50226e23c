/*
 * Checks a bookmark-exists query with the shared id and object-type rules; the two rules are
 * independent, so both failures can be reported together.
 */
using Brivitro.Application.Common.Validations;
using FluentValidation;

namespace Brivitro.Application.Features.Bookmarks.Queries.GetBookmarkExists;

public class GetBookmarkExistsQueryValidator : AbstractValidator<GetBookmarkExistsQuery>
{
    public GetBookmarkExistsQueryValidator()
    {
        RuleFor(getBookmarkExistsQuery => getBookmarkExistsQuery.ObjectId)
            .MustBeValidId();

        RuleFor(deleteBookmarkCommand => deleteBookmarkCommand.ObjectType)
            .MustBeValidObjectType();
    }
}
