/*
 * Removes a bookmark identified by object type and id. The validator checks the id and type and,
 * when the type is valid and the id positive, requires that a matching bookmark exists. The
 * handler then deletes by type and id. It treats zero affected rows as not found, so a bookmark
 * removed between validation and deletion still yields a failure rather than success.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.Bookmarks.Errors;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Errors;
using Brivitro.Persistence.Common.Models;
using FluentValidation;
using MediatR;

namespace Brivitro.Application.Features.Bookmarks.Commands.DeleteBookmark;

public record DeleteBookmarkCommand(string ObjectType, int ObjectId) : ICommandRequest;

public class DeleteBookmarkCommandHandler : ICommandRequestHandler<DeleteBookmarkCommand>
{
    private readonly IUnitOfWork unitOfWork;

    public DeleteBookmarkCommandHandler(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    public async Task<Result> Handle(DeleteBookmarkCommand request, CancellationToken cancellationToken)
    {
        // The repository returns the number of deleted rows, and the handler relies on that count
        // instead of loading the entity first.
        var rowDeleted = await unitOfWork.BookmarksRepository.DeleteAsync(request.ObjectType, request.ObjectId,
            cancellationToken);

        if (rowDeleted == 0)
        {
            // The error is built inline; its code matches BookmarkErrors.bookmarkNotFound, but its
            // description has no trailing period.
            return Result.Failure(new ApplicationError("NOT_FOUND",$"Bookmark not found"));
        }
        
        return Result.Success();
    }
}

public class DeleteBookmarkCommandValidator : AbstractValidator<DeleteBookmarkCommand>
{
    public DeleteBookmarkCommandValidator(IUnitOfWork unitOfWork)
    {
        RuleFor(deleteBookmarkCommand => deleteBookmarkCommand.ObjectId).MustBeValidId();
        RuleFor(deleteBookmarkCommand => deleteBookmarkCommand.ObjectType).MustBeValidObjectType().DependentRules(() =>
        {
            RuleFor(deleteBookmarkCommand => deleteBookmarkCommand)
                .MustAsync(async (deleteBookmarkCommand, cancellationToken) =>
                {
                    return await unitOfWork.BookmarksRepository.ExistAsync(deleteBookmarkCommand.ObjectType,
                        deleteBookmarkCommand.ObjectId, cancellationToken);
                })
                .WithErrorCode(BookmarkErrors.bookmarkNotFound.Code)
                .WithMessage(BookmarkErrors.bookmarkNotFound.Description)
                .When(deleteBookmarkCommand => deleteBookmarkCommand.ObjectId > 0);
        });
    }
}
