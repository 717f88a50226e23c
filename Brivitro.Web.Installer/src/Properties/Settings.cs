/*
 * Holds the installer's user-scoped settings in one shared ApplicationSettingsBase instance,
 * reached through Default. Each property reads and writes the base indexer under its own name.
 * Until a value is set, the indexer returns the string in the property's DefaultSettingValue
 * attribute, converted to the property type ("80" becomes the int 80, "True" the bool true).
 * Callers such as the instance selection page change properties on Default, and Save persists them
 * after writing every value back so each one is stored explicitly.
 */
using System.Configuration;

namespace Brivitro.Web.Installer.Properties;

/// <summary>
/// The installer's user settings: where the portal is installed, its site, pool and addresses, and the folders
/// inside an installation. ConfigFilesManager saves and restores every user-scoped setting with the installation
/// (installer.settings).
/// </summary>
internal sealed partial class Settings : ApplicationSettingsBase
{
    /// <summary>
    /// The cast to Settings relies on Synchronized returning the instance it was given; that one
    /// instance is created when the class is first used and shared by every caller of Default.
    /// </summary>
    private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

    public static Settings Default => defaultInstance;

    /// <summary>
    /// Mono's settings provider writes a setting that still holds its default as empty, and reads that back in place
    /// of the default (an empty AppsReleaseDir, ApiAppSubdirectory or AutoBackupDir): each setting is set to its
    /// value before it saves.
    /// </summary>
    public override void Save()
    {
        foreach (SettingsProperty property in Properties)
        {
            // Reading the indexer gives the stored value or, when there is none, the converted
            // default; writing it back marks it as set, so the provider stores for example
            // "Applications" for AppsReleaseDir instead of leaving it as a default.
            this[property.Name] = this[property.Name];
        }
        // Saving comes after the loop, so every value the loop wrote back is included in the save.
        base.Save();
    }

    [UserScopedSetting]
    [DefaultSettingValue("Brivitro")]
    public string AppName
    {
        // The indexer key is the property name, so renaming a property changes its key; a value
        // saved under the old name is then no longer read, and the default applies.
        get => (string)this[nameof(AppName)];
        set => this[nameof(AppName)] = value;
    }

    [UserScopedSetting]
    [DefaultSettingValue("BrivitroPool")]
    public string ApplicationPoolName
    {
        get => (string)this[nameof(ApplicationPoolName)];
        set => this[nameof(ApplicationPoolName)] = value;
    }

    [UserScopedSetting]
    [DefaultSettingValue("")]
    public string InstallationPath
    {
        // Empty by default; selecting an existing instance sets it to that instance's folder and
        // sets IsDefaultPathUsed to false.
        get => (string)this[nameof(InstallationPath)];
        set => this[nameof(InstallationPath)] = value;
    }

    [UserScopedSetting]
    [DefaultSettingValue("")]
    public string OldDefaultInstallationPath
    {
        get => (string)this[nameof(OldDefaultInstallationPath)];
        set => this[nameof(OldDefaultInstallationPath)] = value;
    }

    [UserScopedSetting]
    [DefaultSettingValue("True")]
    public bool IsDefaultPathUsed
    {
        get => (bool)this[nameof(IsDefaultPathUsed)];
        set => this[nameof(IsDefaultPathUsed)] = value;
    }

    [UserScopedSetting]
    [DefaultSettingValue("False")]
    public bool DisableMainFolderDeletion
    {
        get => (bool)this[nameof(DisableMainFolderDeletion)];
        set => this[nameof(DisableMainFolderDeletion)] = value;
    }

    [UserScopedSetting]
    [DefaultSettingValue("Brivitro Web")]
    public string AppDataDir
    {
        get => (string)this[nameof(AppDataDir)];
        set => this[nameof(AppDataDir)] = value;
    }

    [UserScopedSetting]
    [DefaultSettingValue("Applications")]
    public string AppsReleaseDir
    {
        get => (string)this[nameof(AppsReleaseDir)];
        set => this[nameof(AppsReleaseDir)] = value;
    }

    [UserScopedSetting]
    [DefaultSettingValue("API")]
    public string ApiReleaseDir
    {
        get => (string)this[nameof(ApiReleaseDir)];
        set => this[nameof(ApiReleaseDir)] = value;
    }

    [UserScopedSetting]
    [DefaultSettingValue("UI")]
    public string UiReleaseDir
    {
        get => (string)this[nameof(UiReleaseDir)];
        set => this[nameof(UiReleaseDir)] = value;
    }

    [UserScopedSetting]
    [DefaultSettingValue("api")]
    public string ApiAppSubdirectory
    {
        get => (string)this[nameof(ApiAppSubdirectory)];
        set => this[nameof(ApiAppSubdirectory)] = value;
    }

    [UserScopedSetting]
    [DefaultSettingValue("Backups")]
    public string AutoBackupDir
    {
        get => (string)this[nameof(AutoBackupDir)];
        set => this[nameof(AutoBackupDir)] = value;
    }

    [UserScopedSetting]
    [DefaultSettingValue("http")]
    public string ApiAppProtocol
    {
        get => (string)this[nameof(ApiAppProtocol)];
        set => this[nameof(ApiAppProtocol)] = value;
    }

    [UserScopedSetting]
    [DefaultSettingValue("localhost")]
    public string ApiAppHost
    {
        get => (string)this[nameof(ApiAppHost)];
        set => this[nameof(ApiAppHost)] = value;
    }

    [UserScopedSetting]
    [DefaultSettingValue("80")]
    public int ApiAppPort
    {
        // The default 80 comes from the string "80"; the cast unboxes an int, so the stored value
        // must be one.
        get => (int)this[nameof(ApiAppPort)];
        set => this[nameof(ApiAppPort)] = value;
    }

    [UserScopedSetting]
    [DefaultSettingValue("http")]
    public string UiAppProtocol
    {
        get => (string)this[nameof(UiAppProtocol)];
        set => this[nameof(UiAppProtocol)] = value;
    }

    [UserScopedSetting]
    [DefaultSettingValue("localhost")]
    public string UiAppHost
    {
        get => (string)this[nameof(UiAppHost)];
        set => this[nameof(UiAppHost)] = value;
    }

    [UserScopedSetting]
    [DefaultSettingValue("80")]
    public int UiAppPort
    {
        get => (int)this[nameof(UiAppPort)];
        set => this[nameof(UiAppPort)] = value;
    }

    /// <summary>The portal's version: the product version (Version in Directory.Build.props).</summary>
    [UserScopedSetting]
    [DefaultSettingValue("10.3.0")]
    public string WebPortalVersion
    {
        get => (string)this[nameof(WebPortalVersion)];
        set => this[nameof(WebPortalVersion)] = value;
    }

    [UserScopedSetting]
    [DefaultSettingValue("brivitro_portal")]
    public string DbApplicationUser
    {
        get => (string)this[nameof(DbApplicationUser)];
        set => this[nameof(DbApplicationUser)] = value;
    }

    [UserScopedSetting]
    [DefaultSettingValue("Brivitro")]
    public string DbRepositoryName
    {
        get => (string)this[nameof(DbRepositoryName)];
        set => this[nameof(DbRepositoryName)] = value;
    }

    [UserScopedSetting]
    [DefaultSettingValue("0")]
    public int BlinkingEffectDelay
    {
        get => (int)this[nameof(BlinkingEffectDelay)];
        set => this[nameof(BlinkingEffectDelay)] = value;
    }

    [UserScopedSetting]
    [DefaultSettingValue("False")]
    public bool SendCrashReportsConsent
    {
        get => (bool)this[nameof(SendCrashReportsConsent)];
        // False by default, so no consent is recorded until this is set to true.
        set => this[nameof(SendCrashReportsConsent)] = value;
    }
}
