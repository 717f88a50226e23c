/*
 * Converts API settings between a DTO and two key/value Configuration rows, one for the enabled
 * flag and one for the token. MapToModel builds the rows to save, ApiSettingsFilter selects the
 * same two keys when loading, and MapToDTO rebuilds the DTO from the rows it is given.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Configuration.DTO;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Brivitro.Repository.Services.Features.Configuration.Tools {
    public class ApiSettingsMapper {
        public const string API_STATUS = "API_STATUS";
        public const string API_TOKEN = "API_TOKEN";

        public static Expression<System.Func<Repository.EntityFrameworkModel.Models.Configuration, bool>> ApiSettingsFilter => (config) => config.Key.Equals(API_STATUS) || config.Key.Equals(API_TOKEN);

        public static IEnumerable<Repository.EntityFrameworkModel.Models.Configuration> MapToModel(ApiSettingsDTO apiSettingsDTO) {
            // The flag is wrapped in a PostAuthenticationPropertiesDTO before it reaches
            // ConfigurationHelper, while the token is passed as is.
            return new[] {
                ConfigurationHelper.CreateConfiguration(API_STATUS, new PostAuthenticationPropertiesDTO { IsOptionEnabled = apiSettingsDTO.Enabled}),
                ConfigurationHelper.CreateConfiguration(API_TOKEN, apiSettingsDTO.Token)
            };
        }

        public static ApiSettingsDTO MapToDTO(IEnumerable<Repository.EntityFrameworkModel.Models.Configuration> configurations) {
            return new ApiSettingsDTO {
                Enabled = ConfigurationHelper.MapToBoolean(configurations, API_STATUS),
                Token = configurations?.Where(x => x.Key.Equals(API_TOKEN)).FirstOrDefault()?.Value
            };
        }
    }
}
