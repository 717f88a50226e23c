/*
 * Saves customization settings; the DTO comes from the shared settings models namespace, imported
 * under the SettingsModels alias, and the call takes a cancellation token.
 */
using SettingsModels = Brivitro.CommonModels.Models.Features.Settings;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.Configuration.Interfaces.Commands
{
    public interface ICustomizationSettingsCommandService
    {
        Task SaveCustomizationSettings(
            SettingsModels.CustomizationSettingsDTO customizationSettingsDTO,
            CancellationToken cancellationToken);
    }
}
