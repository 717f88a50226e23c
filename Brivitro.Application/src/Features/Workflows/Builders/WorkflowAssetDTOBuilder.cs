/*
 * Turns an AssetInStatusQueryModel and its assignee ids into a WorkflowAssetDTO, returning null
 * for a null model. A missing IconId becomes 0. The type and subtype are derived from the model's
 * Type and Subtype through ClassService and TypeService.
 */
using Brivitro.Application.Common.Tools;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Workflows.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.StewardHubQueryMappings;
using System.Collections.Generic;

namespace Brivitro.Application.Features.Workflows.Builders;

public class WorkflowAssetDTOBuilder
{
	public static WorkflowAssetDTO Build(AssetInStatusQueryModel model, IEnumerable<int> assignedUserIds)
	{
		if (model == null)
		{
			return null;
		}

		return new WorkflowAssetDTO
		{
			Asset = MapToDTO(model),
			LastStatusModificationDate = model.LastStatusModificationDate,
			AsigneedUserIds = assignedUserIds,
		};
	}

	private static LinkedAssetObjectDTO MapToDTO(AssetInStatusQueryModel asset)
	{
		return new LinkedAssetObjectDTO
		{
			Id = asset.Id,
			IconId = asset.IconId ?? 0,
			DisplayName = asset.DisplayName,
			Description = asset.DescriptionPlain,
			SubType = TypeService.GetType(asset.Type, asset.Subtype, default),
			Type = ClassService.GetClass(asset.Type),
		};
	}
}
