/*
 * Maps a WorkflowStatuses entity to a WorkflowStatusDTO, or returns null for a null entity.
 * Disabled is the inverse of isEnabled: true gives false, and null stays null.
 */
using Brivitro.Persistence.Features.Workflows.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Application.Features.Workflows.Builders;
using WorkflowStatuses = Brivitro.Repository.EntityFrameworkModel.Models.WorkflowStatuses;

public static class WorkflowStatusDTOBuilder
{
	public static WorkflowStatusDTO Build(WorkflowStatuses model, bool? isEnabled = null)
	{
		if (model == null)
		{
			return null;
		}

		return new WorkflowStatusDTO
		{
			Id = model.WorkflowStatusId,
			Name = model.Name,
			Color = model.ColorLightTheme,
			Description = model.Description,
			Published = model.Published,
			Disabled = isEnabled is { } ? !isEnabled : null,
		};
	}
}
