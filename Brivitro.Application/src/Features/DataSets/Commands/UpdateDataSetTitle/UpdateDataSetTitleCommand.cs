/*
 * Renames a data set and validates the request. The handler attaches a table entity that carries
 * only its key, assigns the new title and saves. A concurrency exception from the save becomes a
 * not-found failure. The validator checks the id and caps the title at 80 characters.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.DataSets.Errors;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Models;

using FluentValidation;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Application.Features.DataSets.Commands.UpdateDataSetTitle;

public record UpdateDataSetTitleCommand(int Id, string Title) : ICommandRequest;

public class UpdateDataSetCommandHandler : ICommandRequestHandler<UpdateDataSetTitleCommand>
{
	private readonly IUnitOfWork unitOfWork;

	public UpdateDataSetCommandHandler(IUnitOfWork unitOfWork)
	{
		this.unitOfWork = unitOfWork;
	}
	public async Task<Result> Handle(UpdateDataSetTitleCommand request, CancellationToken cancellationToken)
	{
		var dataSet = new Tables { TableId = request.Id };
		// Attaching before assigning matters: the entity is tracked with its initial values, so
		// the later Title assignment is detected as a change at save time.
		unitOfWork.DataSetsRepository.Attach(dataSet);
		dataSet.Title = request.Title;
		try
		{
			await unitOfWork.SaveChangesAsync(cancellationToken);
		}
		catch (DbUpdateConcurrencyException)
		{
			return Result.Failure(DataSetErrors.notFound);
		}
		return Result.Success();
	}
}

public class UpdateDataSetTitleCommandValidator : AbstractValidator<UpdateDataSetTitleCommand>
{
	private const int MAX_TITLE_LENGTH = 80;

	public UpdateDataSetTitleCommandValidator()
	{
		RuleFor(updateDataSetTitleQuery => updateDataSetTitleQuery.Id)
			.MustBeValidId();

		RuleFor(updateDataSetTitleQuery => updateDataSetTitleQuery.Title)
			.MaximumLength(MAX_TITLE_LENGTH)
			.WithErrorCode("INVALID_TITLE");
	}
}
