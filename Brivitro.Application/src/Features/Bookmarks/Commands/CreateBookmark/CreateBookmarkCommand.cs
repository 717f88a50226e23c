/*
 * Creates a bookmark for the current user on an object identified by type and id, and returns the
 * new bookmark's id. The validator checks the id and the object type. Only when the type rule
 * passes and the id is positive does it confirm that the object exists. It also rejects a bookmark
 * that the repository already reports for that type and id. The handler builds the row, adds and
 * saves it through the unit of work, and turns a SqlException into a logged failure result.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.Bookmarks.Errors;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Errors;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.UserContext.Features.User;
using FluentValidation;
using MediatR;
using Microsoft.Data.SqlClient;
using Microsoft.Extensions.Logging;

namespace Brivitro.Application.Features.Bookmarks.Commands.CreateBookmark;

public record CreateBookmarkCommand(string ObjectType, int ObjectId) : ICommandRequest<int>, ILink ;

internal sealed class CreateBookmarkCommandHandler : ICommandRequestHandler<CreateBookmarkCommand, int>
{
    private IUnitOfWork _unitOfWork;
    private IBaseCurrentUserService _currentUserService;
    private readonly ILogger<CreateBookmarkCommandHandler> _logger;

    public CreateBookmarkCommandHandler(IUnitOfWork unitOfWork,
        IBaseCurrentUserService currentUserService, ILogger<CreateBookmarkCommandHandler> logger)
    {
        _unitOfWork = unitOfWork;
        _currentUserService = currentUserService;
        _logger = logger;
    }

    /// <summary>
    ///  Handles the creation of bookmarks
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns>
    ///    Result.Succeeded if bookmark is created
    ///    Result.Failed
    ///     -  if SqlException, e.g. when object doesn't exist
    /// </returns>
    public async Task<Result<int>> Handle(CreateBookmarkCommand request, CancellationToken cancellationToken = default)
    {
        // The owner comes from the current user service, because the command itself carries no
        // user id.
        var bookmark = new Brivitro.Repository.EntityFrameworkModel.Models.Bookmarks
        {
            UserId = _currentUserService.Id,
            ObjectId = request.ObjectId,
            ObjectType = request.ObjectType
        };

        try
        {
            // The add is only staged here; nothing reaches the database until SaveChangesAsync,
            // and a SqlException can be raised by either call.
            await _unitOfWork.BookmarksRepository.AddAsync(bookmark);
            await _unitOfWork.SaveChangesAsync(cancellationToken);
        }
        catch (SqlException sqlException)
        {
            // Only the inner exception's message is logged; if there is no inner exception the
            // placeholder receives null.
            _logger.LogError("Adding bookmark - SQL exception occured: {errors}", sqlException.InnerException?.Message);
            return Result<int>.Failure(ApplicationErrors.SqlException(sqlException));
        }

        // The id is read after the save, and the plain int becomes a successful Result<int>
        // through the conversion the return type allows.
        return bookmark.BookmarkId;
    }
    
    
}

public class CreateBookmarkCommandValidator : AbstractValidator<CreateBookmarkCommand>
{
    public CreateBookmarkCommandValidator(IUnitOfWork unitOfWork)
    {
        RuleFor(createBookmarkCommand => createBookmarkCommand.ObjectId).MustBeValidId();
        // DependentRules makes the object-existence lookup run only when the object type is valid,
        // so the repository never receives an unrecognised type.
        RuleFor(createBookmarkCommand => createBookmarkCommand.ObjectType).MustBeValidObjectType().DependentRules(() =>
        {
            RuleFor(createBookmarkCommand => createBookmarkCommand)
                .MustAsync(async (createBookmarkCommand, cancellationToken) =>
                {
                    return await unitOfWork.ObjectsCompositeRepository.ExistsAsync(createBookmarkCommand, cancellationToken);
                })
                .WithErrorCode(BookmarkErrors.objectNotFound.Code)
                .WithMessage(BookmarkErrors.objectNotFound.Description)
                .When(createBookmarkCommand => createBookmarkCommand.ObjectId > 0);
        });
        // This duplicate check is independent of the other rules, so it runs for every command,
        // even one whose type or id has already failed.
        RuleFor(createBookmarkCommand => createBookmarkCommand)
            .MustAsync(async (command, cancellationToken) =>
            {
                var alreadyExists = await unitOfWork.BookmarksRepository.ExistAsync(command.ObjectType, command.ObjectId, cancellationToken);
                return !alreadyExists;
            })
            .WithErrorCode(BookmarkErrors.alreadyExists.Code)
            .WithMessage(BookmarkErrors.alreadyExists.Description);
    }
}
