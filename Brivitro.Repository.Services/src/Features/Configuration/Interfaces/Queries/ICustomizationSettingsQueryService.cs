/*
 * Reads customization settings as the shared DTO, and the customization image's last modification
 * time as a nullable DateTime.
 */
using System;
using SettingsModels = Brivitro.CommonModels.Models.Features.Settings;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.Configuration.Interfaces.Queries
{
    public interface ICustomizationSettingsQueryService
    {
        /// <summary>
        /// The token comes before the flag because C# requires optional parameters to come last,
        /// and the flag defaults to false.
        /// </summary>
        Task<SettingsModels.CustomizationSettingsDTO> GetCustomizationSettings(
            CancellationToken ct, 
            bool isBackgroundImageSavedInStorage = false);

        Task<DateTime?> GetCustomizationImageLastModification(CancellationToken ct);
    }
}
