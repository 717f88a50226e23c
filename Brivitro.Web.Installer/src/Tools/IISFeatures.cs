/*
 * Queries and enables a fixed set of IIS Windows features through DISM, and checks for the URL
 * Rewrite and ASP.NET Core modules. The DISM helpers each take an open session owned by the caller
 * and compare the features DISM reports against requiredFeatures. InstallFeatures uses
 * GetNotInstalledRequiredFeatures so that it enables only the missing features. The module checks
 * read the globalModules list from the IIS configuration. When that read fails, they fall back to
 * the DISM state of IIS-WebServer to tell absent from unknown.
 */
using DevExpress.XtraEditors;
using Microsoft.Dism;
using Microsoft.Web.Administration;
using System.Security.Principal;

namespace Brivitro.Web.Installer.Tools;

public static class IISFeatures
{
    private const string IIS_SERVER_FEATURE = "IIS-WebServer";

    /// <summary>
    /// These are the eight DISM feature names that make up the required IIS setup;
    /// UserFriendlyDisplayName gives a label for each and null for any other key.
    /// </summary>
    private static readonly string[] requiredFeatures =
    [
        IIS_SERVER_FEATURE,
        "IIS-RequestFiltering",
        "IIS-StaticContent",
        "IIS-DefaultDocument",
        "IIS-WebSockets",
        "IIS-HttpLogging",
        "IIS-HttpCompressionStatic",
        "IIS-ASPNET45"
    ];

    public static string? UserFriendlyDisplayName(string featureKey) => featureKey switch
    {
        IIS_SERVER_FEATURE => "IIS Server",
        "IIS-RequestFiltering" => "Request Filtering",
        "IIS-StaticContent" => "Static Content",
        "IIS-DefaultDocument" => "Default Document",
        "IIS-WebSockets" => "WebSocket Protocol",
        "IIS-HttpLogging" => "HTTP Logging",
        "IIS-HttpCompressionStatic" => "Static Content Compression",
        "IIS-ASPNET45" => "ASP.NET 4.8",
        _ => null
    };

    public static bool HasFeaturesInstalled(DismSession session)
    {
        DevExpress.Utils.Guard.ArgumentNotNull(session, nameof(session));

        DismFeatureCollection? features = DismApi.GetFeatures(session);

        if (features?.Count == 0)
        {
            return false;
        }

        Dictionary<string, DismPackageFeatureState> dismFeatures = [];

        foreach (DismFeature feature in features!)
        {
            dismFeatures.Add(feature.FeatureName, feature.State);
        }

        // Every required feature must be listed and in the Installed state; a listed feature in
        // any other state also yields false.
        foreach (var requiredFeature in requiredFeatures)
        {
            if (!dismFeatures.ContainsKey(requiredFeature))
            {
                return false;
            }

            if (dismFeatures[requiredFeature] != DismPackageFeatureState.Installed)
            {
                return false;
            }
        }

        return true;
    }

    private static List<string>? GetIISModules(ServerManager serverManager)
    {
        List<string> result = [];

        try
        {
            // Reads the names of the modules registered server-wide in the applicationHost
            // configuration. Any failure opening or reading the section is logged and returns
            // null, which callers treat as unknown.
            ConfigurationSection requestSection = serverManager.GetApplicationHostConfiguration().GetSection("system.webServer/globalModules");
            var collectionModules = requestSection.GetCollection();
            foreach (var moduleElem in collectionModules)
            {
                // An element whose name cannot be read is skipped.
                try
                {
                    result.Add(moduleElem.Attributes["name"].Value.ToString());
                }
                catch
                {
                    // do not worry about lack of propery name in element attributes
                }
            }
        }
        catch (Exception ex)
        {
            LoggerTool.LogException(ex, System.Reflection.MethodBase.GetCurrentMethod()!.Name);
            return null;
        }

        return result;
    }

    public static List<string> GetNotInstalledRequiredFeatures(DismSession session)
    {
        DevExpress.Utils.Guard.ArgumentNotNull(session, nameof(session));

        List<string> features = [];

        DismFeatureCollection? dismFeatures = DismApi.GetFeatures(session);

        // With an empty DISM list, all required features are returned, in the order of
        // requiredFeatures.
        if (dismFeatures?.Count == 0)
        {
            return requiredFeatures.ToList();
        }

        Dictionary<string, DismPackageFeatureState> currentFeatures = [];

        foreach (var feature in dismFeatures!)
        {
            currentFeatures.Add(feature.FeatureName, feature.State);
        }

        foreach (var requiredFeature in requiredFeatures)
        {
            // A feature is needed when it is absent from DISM's list or present in any state other
            // than Installed.
            if (!currentFeatures.ContainsKey(requiredFeature) || currentFeatures[requiredFeature] != DismPackageFeatureState.Installed)
            {
                features.Add(requiredFeature);
            }
        }

        return features;
    }

    public static bool IsIISEnabled(DismSession session)
    {
        DevExpress.Utils.Guard.ArgumentNotNull(session, nameof(session));

        try
        {
            // Only the IIS-WebServer feature is checked; a null info or any exception gives false.
            return DismApi.GetFeatureInfo(session, IIS_SERVER_FEATURE)?.FeatureState == DismPackageFeatureState.Installed;
        }
        catch (Exception ex)
        {
            LoggerTool.LogException(ex, System.Reflection.MethodBase.GetCurrentMethod()!.Name);
            return false;
        }
    }

    public static bool HasAnyFeatureInstalled(DismSession session)
    {
        DevExpress.Utils.Guard.ArgumentNotNull(session, nameof(session));

        DismFeatureCollection? features = DismApi.GetFeatures(session);

        if (features?.Count == 0)
        {
            return false;
        }

        Dictionary<string, DismPackageFeatureState> dismFeatures = [];

        foreach (DismFeature feature in features!)
        {
            dismFeatures.Add(feature.FeatureName, feature.State);
        }

        // Returns true as soon as one required feature is Installed; the enable task uses this to
        // tell an existing IIS from a fresh one.
        foreach (var requiredFeature in requiredFeatures)
        {
            if (dismFeatures.TryGetValue(requiredFeature, out var state) && state == DismPackageFeatureState.Installed)
            {
                return true;
            }
        }

        return false;
    }

    public static void InstallFeatures(DismSession session, IProgress<InstallationProgress>? progress = null)
    {
        DevExpress.Utils.Guard.ArgumentNotNull(session, nameof(session));

        int index = 0;

        // The missing list is computed once up front, so the total shown in each status stays
        // fixed for the whole loop.
        var neededFeatures = GetNotInstalledRequiredFeatures(session);
        foreach (var feature in neededFeatures)
        {
            index++;
            // Progress is reported before each feature is enabled, using integer division: with
            // three missing features, the reports are 33, 66 and 100 percent.
            progress?.Report(new()
            {
                Percentage = index * 100 / neededFeatures.Count,
                Status = $"Installing feature {index} of {neededFeatures.Count}"!
            });
            // The last DISM error message is read before the current feature is enabled, so it
            // comes from an earlier DISM call but is logged under this feature's name.
            var lastErrorMessage = DismApi.GetLastErrorMessage();
            if (!string.IsNullOrEmpty(lastErrorMessage))
            {
                Serilog.Log.Error(feature + " error: " + Environment.NewLine + lastErrorMessage + " ");
            }
            DismApi.EnableFeatureByPackageName(session, feature, null, false, true);
        }
    }

    public static IEnumerable<string> URLRewriteModuleDownloadUrls { get; } = [
        "https://download.microsoft.com/download/1/2/8/128E2E22-C1B9-44A4-BE2A-5859ED1D4592/rewrite_amd64_en-US.msi"
    ];

    public static bool? IsURLRewriteModuleInstalled()
    {
        try
        {
            // The registry value is read as a string and parsed with Version.Parse. An empty or
            // missing value gives false, a major version of 7 or higher gives true, and a lower
            // major version or any exception gives null.
            var majorVersion = Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\IIS Extensions\URL Rewrite", "Version", string.Empty)?.ToString();
            if (string.IsNullOrWhiteSpace(majorVersion))
            {
                return false;
            }

            if (Version.Parse(majorVersion!).Major >= 7)
            {
                return true;
            }
        }
        catch { }
        return null;
    }
    public static bool? IsURLRewriteInstalledInIIS(ServerManager serverManager, DismSession session)
    {
        var modules = IISFeatures.GetIISModules(serverManager);

        // When the module list cannot be read, a disabled IIS-WebServer feature means the module
        // cannot be present, so the result is false; otherwise the result is unknown, null.
        if (modules is null)
        {
            if (!IISFeatures.IsIISEnabled(session))
            {
                return false;
            }

            return null;
        }

        return modules?.Contains("RewriteModule") ?? false;
    }

    public static bool? IsCoreModuleInstalledInIIS(ServerManager serverManager, DismSession session)
    {
        var modules = IISFeatures.GetIISModules(serverManager);

        if (modules is null)
        {
            if (!IISFeatures.IsIISEnabled(session))
            {
                return false;
            }

            return null;
        }

        return modules.Contains("AspNetCoreModuleV2");
    }
}
