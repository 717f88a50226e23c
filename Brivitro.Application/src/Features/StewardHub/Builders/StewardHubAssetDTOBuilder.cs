/*
 * Closes the generic base builder over the plain asset DTO and base asset model, adding no
 * members.
 */
namespace Brivitro.Application.Features.StewardHub.Builders;

public class StewardHubAssetDTOBuilder : StewardHubBaseDTOBuilder<Brivitro.Persistence.Common.Models.StewardHub.StewardHubAssetDTO, Repository.EntityFrameworkModel.QueryMappings.Portal.BaseAssetModel>
{

}
