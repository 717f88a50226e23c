/*
 * Maps the homepage, login page, logo and catalog-name customization settings between a DTO and
 * key/value configuration rows, and supplies the filter that selects those rows from storage. Each
 * of the ten DTO fields has one key constant, and the filter, MapToModel and MapToDTO all use that
 * same set. Adding a setting therefore means touching all four places.
 */
using Brivitro.CommonModels.Models.Features.Settings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.Features.Configuration.Tools
{
    public class CustomizationSettingsMapper
    {
        public const string HOMEPAGE_TITLE = "HOMEPAGE_TITLE";
        public const string HOMEPAGE_CONTENT = "HOMEPAGE_CONTENT";
        public const string LOGIN_PAGE_CONTENT = "LOGIN_PAGE_CONTENT";
        public const string LOGIN_PAGE_BACKGROUND_IMAGE = "LOGIN_PAGE_BACKGROUND_IMAGE";
        public const string LOGIN_PAGE_BACKGROUND_IMAGE_NAME = "LOGIN_PAGE_BACKGROUND_IMAGE_NAME";
        public const string LOGO_IMAGE = "LOGO_IMAGE";
        public const string LOGO_IMAGE_NAME = "LOGO_IMAGE_NAME";
        public const string LOGIN_LOGO_IMAGE = "LOGIN_LOGO_IMAGE";
        public const string LOGIN_LOGO_IMAGE_NAME = "LOGIN_LOGO_IMAGE_NAME";
        public const string DATA_CATALOG_NAME = "DATA_CATALOG_NAME";

        /// <summary>
        /// Returned as an expression tree so a LINQ provider can translate it into a query. Because
        /// &amp;&amp; binds tighter than ||, the storage flag only affects the background image
        /// row: when the flag is true that row is left out, while its name row is still selected.
        /// </summary>
        public static Expression<Func<EntityFrameworkModel.Models.Configuration, bool>> CustomizationSettingsFilter(bool isBackgroundImageSavedInStorage)
        {
            return config => config.Key.Equals(HOMEPAGE_TITLE)
                          || config.Key.Equals(HOMEPAGE_CONTENT)
                          || config.Key.Equals(LOGIN_PAGE_CONTENT)
                          || config.Key.Equals(LOGIN_PAGE_BACKGROUND_IMAGE) && !isBackgroundImageSavedInStorage
                          || config.Key.Equals(LOGIN_PAGE_BACKGROUND_IMAGE_NAME)
                          || config.Key.Equals(LOGO_IMAGE)
                          || config.Key.Equals(LOGO_IMAGE_NAME)
                          || config.Key.Equals(LOGIN_LOGO_IMAGE)
                          || config.Key.Equals(LOGIN_LOGO_IMAGE_NAME)
                          || config.Key.Equals(DATA_CATALOG_NAME);
        }

        /// <summary>
        /// Always returns ten rows in key order, one per field, whether or not the field is set. An
        /// empty or null field yields a row with the key and a null value, so these rows carry
        /// cleared fields as well. The DTO itself must not be null.
        /// </summary>
        public static IEnumerable<EntityFrameworkModel.Models.Configuration> MapToModel(CustomizationSettingsDTO customizationSettingsDTO)
        {
            return new List<EntityFrameworkModel.Models.Configuration>()
            {
                ConfigurationHelper.CreateConfiguration(HOMEPAGE_TITLE, customizationSettingsDTO.HomepageTitle),
                ConfigurationHelper.CreateConfiguration(HOMEPAGE_CONTENT, customizationSettingsDTO.HomepageContent),
                ConfigurationHelper.CreateConfiguration(LOGIN_PAGE_CONTENT, customizationSettingsDTO.LoginPageContent),
                ConfigurationHelper.CreateConfiguration(LOGIN_PAGE_BACKGROUND_IMAGE, customizationSettingsDTO.LoginPageBackgroundImage),
                ConfigurationHelper.CreateConfiguration(LOGIN_PAGE_BACKGROUND_IMAGE_NAME, customizationSettingsDTO.LoginPageBackgroundImageName),
                ConfigurationHelper.CreateConfiguration(LOGO_IMAGE, customizationSettingsDTO.LogoImage),
                ConfigurationHelper.CreateConfiguration(LOGO_IMAGE_NAME, customizationSettingsDTO.LogoImageName),
                ConfigurationHelper.CreateConfiguration(LOGIN_LOGO_IMAGE, customizationSettingsDTO.LoginLogoImage),
                ConfigurationHelper.CreateConfiguration(LOGIN_LOGO_IMAGE_NAME, customizationSettingsDTO.LoginLogoImageName),
                ConfigurationHelper.CreateConfiguration(DATA_CATALOG_NAME, customizationSettingsDTO.DataCatalogName)
            };
        }

        /// <summary>
        /// A null or empty set gives a DTO with every field null, and a key with no row leaves its
        /// field null; for duplicate keys the first row wins. For example, rows read with the
        /// storage flag on contain no background image row, so LoginPageBackgroundImage comes back
        /// null while its name is filled.
        /// </summary>
        public static CustomizationSettingsDTO MapToDTO(IEnumerable<EntityFrameworkModel.Models.Configuration> configurations)
        {
            return new CustomizationSettingsDTO
            {
                HomepageTitle = configurations?.FirstOrDefault(x => x.Key.Equals(HOMEPAGE_TITLE))?.Value,
                HomepageContent = configurations?.FirstOrDefault(x => x.Key.Equals(HOMEPAGE_CONTENT))?.Value,
                LoginPageContent = configurations?.FirstOrDefault(x => x.Key.Equals(LOGIN_PAGE_CONTENT))?.Value,
                LoginPageBackgroundImage = configurations?.FirstOrDefault(x => x.Key.Equals(LOGIN_PAGE_BACKGROUND_IMAGE))?.Value,
                LoginPageBackgroundImageName = configurations?.FirstOrDefault(x => x.Key.Equals(LOGIN_PAGE_BACKGROUND_IMAGE_NAME))?.Value,
                LogoImage = configurations?.FirstOrDefault(x => x.Key.Equals(LOGO_IMAGE))?.Value,
                LogoImageName = configurations?.FirstOrDefault(x => x.Key.Equals(LOGO_IMAGE_NAME))?.Value,
                LoginLogoImage = configurations?.FirstOrDefault(x => x.Key.Equals(LOGIN_LOGO_IMAGE))?.Value,
                LoginLogoImageName = configurations?.FirstOrDefault(x => x.Key.Equals(LOGIN_LOGO_IMAGE_NAME))?.Value,
                DataCatalogName = configurations?.FirstOrDefault(x => x.Key.Equals(DATA_CATALOG_NAME))?.Value
            };
        }
    }
}
