/*
 * Converts basic web settings, a catalog base URL and a tracking flag, to and from two
 * Configuration rows. MapToModel builds the rows to save, BasicSettingsFilter matches the same two
 * keys when loading, and MapToDTO reads them back.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Configuration.DTO;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Brivitro.Repository.Services.Features.Configuration.Tools {
    public static class BasicSettingsMapper {
        public const string WEB_CATALOG_URL = "WEB_CATALOG_URL";
        public const string WEB_TRACKING = "WEB_TRACKING";
        public const string WEB_ALLOW_AVATAR_EXTENSIONS = "WEB_ALLOW_AVATAR_EXTENSIONS";
        public static BasicSettingsDTO MapToDTO(IEnumerable<Repository.EntityFrameworkModel.Models.Configuration> configurations) {
            return new BasicSettingsDTO {
                BaseUrl = configurations?.Where(x => x.Key.Equals(WEB_CATALOG_URL)).FirstOrDefault()?.Value,
                AllowTracking = ConfigurationHelper.MapToBoolean(configurations, WEB_TRACKING, true)
            };
        }

        public static IEnumerable<Repository.EntityFrameworkModel.Models.Configuration> MapToModel(BasicSettingsDTO basicSettingsDTO) {
            return new[] {
                ConfigurationHelper.CreateConfiguration(WEB_CATALOG_URL, UrlHelper.ValidateUrl(basicSettingsDTO.BaseUrl)),
                ConfigurationHelper.CreateConfiguration(WEB_TRACKING, new PostAuthenticationPropertiesDTO { IsOptionEnabled = basicSettingsDTO.AllowTracking})
            };
        }

        public static Expression<System.Func<Repository.EntityFrameworkModel.Models.Configuration, bool>> BasicSettingsFilter => (config) => config.Key.Equals(WEB_CATALOG_URL) || config.Key.Equals(WEB_TRACKING);
    }
}
