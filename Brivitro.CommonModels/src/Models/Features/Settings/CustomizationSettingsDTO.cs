namespace Brivitro.CommonModels.Models.Features.Settings;

/// <summary>
/// The portal's look: home and login page texts, images (with their file names) and the catalog name.
/// </summary>
public class CustomizationSettingsDTO
{
    public string HomepageTitle { get; set; }
    public string HomepageContent { get; set; }
    public string LoginPageContent { get; set; }
    public string LoginPageBackgroundImage { get; set; }
    public string LoginPageBackgroundImageName { get; set; }
    public string LogoImage { get; set; }
    public string LogoImageName { get; set; }
    public string LoginLogoImage { get; set; }
    public string LoginLogoImageName { get; set; }
    public string DataCatalogName { get; set; }
    // Whether the sent background image / logo images are new and are to be resized and stored.
    public bool BackgroundImageUpdate { get; set; }
    public bool LogoImageUpdate { get; set; }
}
