using Brivitro.Web.Installer.DataModels;
using Brivitro.Web.Installer.Exceptions;
using Brivitro.Web.Installer.Tools;
using Microsoft.Web.Administration;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Security;
using System.Reflection;
using Brivitro.Settings.Cryptography;
using Newtonsoft.Json.Linq;
using Brivitro.Web.Installer.Properties;

namespace Brivitro.Web.Installer.Services;

/// <summary>
/// This class contains all methods regarding maintaining and changing iis sites.
/// </summary>
internal class ServerSitesManager
{
    public const string DEFAULT_SITE_NAME = "Brivitro";
    public const string DEFAULT_POOL_NAME = "BrivitroPool";

    public ServerManager ServerManager { get; }

    public ServerSitesManager(ServerManager serverManager)
    {
        ServerManager = serverManager;
    }

    /// <summary>
    /// Adds new server.
    /// </summary>
    public Site Add(string name, string dir, string protocol = "https", string host = "*", int port = 443,
        string poolName = null)
    {
        // IIS binding information has the form ip:port:host, so this becomes for example "*:443:*"
        // or "*:8080:myhost".
        var site = ServerManager.Sites.Add(name, protocol, $"*:{port}:{host}", dir);

        // we also bind localhost for non-localhost bindings (so users can connect via http://localhost
        if (host != "localhost")
        {
            // An https site on 443 gets its localhost binding on plain port 80; any other port is
            // reused as is, e.g. port 8443 gives "*:8443:localhost" over http.
            var bindingPort = port == 443 ? 80 : port;
            site.Bindings.Add($"*:{bindingPort}:localhost", "http");
        }
        site.ServerAutoStart = true;
        
        if (!string.IsNullOrEmpty(poolName))
            site.ApplicationDefaults.ApplicationPoolName = poolName;

        ServerManager.CommitChanges();
        return site;
    }

    /// <summary>
    /// Checks whether <paramref name="name"/> exists.
    /// </summary>
    public bool Has(string name)
    {
        // Names are compared with ordinal, case-sensitive equality.
        foreach (Site site in ServerManager.Sites)
        {
            if (site.Name == name)
                return true;
        }

        return false;
    }

    /// <summary>
    /// Returns the site with given name, throws when there is none.
    /// </summary>
    public Site Get(string name)
    {
        if (!Has(name))
        {
            var ex = new ServerSiteNotExistsException();
            LoggerTool.LogException(ex, MethodBase.GetCurrentMethod().Name);
            throw ex;
        }

        return ServerManager.Sites[name];
    }

    /// <summary>
    /// Returns all sites.
    /// </summary>
    public Site[] GetAll()
    {
        return ServerManager.Sites?.ToArray();
    }

    /// <summary>
    /// Removes site together with its application directories.
    /// </summary>
    public void Remove(string name)
    {
        if (!Has(name))
        {
            var ex = new ServerSiteNotExistsException();
            LoggerTool.LogException(ex, MethodBase.GetCurrentMethod().Name);
            throw ex;
        }

        var site = Get(name);
        // Directories are deleted before the site is removed, because their paths are read from
        // the site's own configuration.
        RemoveAppsDirs(site);

        ServerManager.Sites.Remove(site);
        ServerManager.CommitChanges();
    }

    private static void RemoveAppsDirs(Site site)
    {
        // removes physical directories of all virtual directories of the site applications
        foreach (var app in site.Applications)
        foreach (var dir in app.VirtualDirectories)
        {
            // Deletion is recursive and covers every virtual directory of every application,
            // including the site root.
            if (Directory.Exists(dir.PhysicalPath))
                Directory.Delete(dir.PhysicalPath, true);
        }
    }

    /// <summary>
    /// Removes site, but doesn't throw when given one doesnt exist.
    /// </summary>
    public bool TryRemove(string name)
    {
        try
        {
            Remove(name);
        }
        catch (ServerSiteNotExistsException ex)
        {
            LoggerTool.LogException(ex, MethodBase.GetCurrentMethod().Name);
            // we ignore this.
            return false;
        }

        return true;
    }

    /// <summary>
    /// Starts site.
    /// </summary>
    public void Start(string name)
    {
        var site = Get(name);
        site.Start();
    }

    /// <summary>
    /// Starts site.
    /// </summary>
    public bool TryStart(string name)
    {
        try
        {
            Start(name);
            return true;
        }
        catch (FileNotFoundException ex)
        {
            LoggerTool.LogException(ex, MethodBase.GetCurrentMethod().Name);
            return false;
        }
        catch (ServerSiteNotExistsException ex)
        {
            LoggerTool.LogException(ex, MethodBase.GetCurrentMethod().Name);
            return false;
        }
    }

    /// <summary>
    /// Adds virtual directory to site
    /// </summary>
    public void AddVirtualDirectory(string siteName, string virtualDir, string appPhysicalPath)
    {
        var site = Get(siteName);
        // The virtual directory is added under the first application, which for a site created by
        // Add is its root application.
        var app = site.Applications[0];
        app.VirtualDirectories.Add($"/{virtualDir}", appPhysicalPath);

        ServerManager.CommitChanges();
    }

    /// <summary>
    /// Adds application to site
    /// </summary>
    public void AddVirtualDirectoryApplication(string siteName, string virtualDir, string appPhysicalPath)
    {
        var site = Get(siteName);
        site.Applications.Add($"/{virtualDir}", appPhysicalPath);

        ServerManager.CommitChanges();
    }

    /// <summary>
    /// Checks whether site has given root document active.
    /// </summary>
    public bool HasRootDocument(string siteName, string rootDoc = "index.html")
    {
        var cfg = ServerManager.GetWebConfiguration(siteName);
        var section = cfg.GetSection("system.webServer/defaultDocument");
        var files = section.GetCollection("files");
        // The comparison is case-sensitive, so "Index.html" does not count as "index.html".
        int filesCount = files.Where(x => x.GetAttributeValue("value").Equals(rootDoc)).Count();
        return filesCount > 0;
    }

    /// <summary>
    /// Sets site to have given root document as default, deletes all other default documents and enables default documents handling.
    /// </summary>
    public void SetRootDocument(string siteName, string rootDoc = "index.html")
    {
        var cfg = ServerManager.GetWebConfiguration(siteName);
        var section = cfg.GetSection("system.webServer/defaultDocument");
        section["enabled"] = true;
        var files = section.GetCollection("files");
        var addElement = files.CreateElement("add");
        addElement["value"] = rootDoc;
        // Clearing before inserting leaves rootDoc as the only default document, including any
        // entries the site would otherwise inherit.
        files.Clear();
        files.AddAt(0, addElement);

        ServerManager.CommitChanges();
    }

    /// <summary>
    /// Checks whether given port is taken
    /// </summary>
    public bool CheckIfPortTaken(int port)
    {
        // Only the first binding of each site is examined; later bindings, such as the localhost
        // one added by Add, are not matched.
        string protocol = Tools.Helpers.GetProtocolFromPort(port);

        try
        {
            foreach (Site site in ServerManager.Sites)
            {
                // Binding ToString yields a string such as "[https] *:443:host", which is what
                // this prefix test relies on.
                if (site.Bindings?.FirstOrDefault()?.ToString() is { } str && str.StartsWith($"[{protocol}] *:{port}:"))
                {
                    return true;
                }
            }

        }
        catch (Exception ex)
        {
            LoggerTool.LogException(ex, MethodBase.GetCurrentMethod().Name);
        }

        return false;
    }

    /// <summary>
    /// Retrieves all IIS sites that contain Brivitro web.
    /// </summary>
    public IEnumerable<Site> GetAllBrivitroSites()
    {
        List<Site> sites = new List<Site>();
        foreach (Site site in ServerManager.Sites)
        {
            // iterates over all sites and checks if it has a virutal directory that hosts Brivitro.UI. 
            // If the site has UI then it has API also.
            try
            {
                // The suffix test depends on the UI being deployed under a path ending in "Brivitro
                // Web\Applications\UI" (with the host's separator); a site deployed anywhere else is not recognised.
                if (site.Applications["/"].VirtualDirectories["/"].PhysicalPath.EndsWith(Path.Combine("Brivitro Web", "Applications", "UI")))
                {
                    sites.Add(site);
                }
            }
            catch (Exception ex)
            {
                LoggerTool.LogException(ex, MethodBase.GetCurrentMethod().Name);
                // if for some reason we cannot get information from site we skip this site.
            }
        }
        return sites;
    }

    /// <summary>
    /// Checks whether site has brivitro UI and returns the site
    /// </summary>
    public Site GetSiteFromPhysicalPath(string physicalAppDataDirPath)
    {
        // checks whether Brivitro AppData directory exists
        if (!Directory.Exists(physicalAppDataDirPath) ||
            Path.GetFileName(physicalAppDataDirPath) != Properties.Settings.Default.AppDataDir)
            return null;

        // since we have the physical Brivitro.AppData directory path we can combine physical path to Brivitro.UI virtual directory.
        string uiVirtualDirPath = Path.Combine(physicalAppDataDirPath, Properties.Settings.Default.AppsReleaseDir,
            Properties.Settings.Default.UiReleaseDir);

        // gets Brivitro Site containing Brivitro.UI virtual directory
        foreach (Site site in ServerManager.Sites)
        {
            try
            {
                // This is an exact string comparison, so a difference only in case or a trailing
                // separator means no match.
                if (site.Applications["/"].VirtualDirectories["/"].PhysicalPath.Equals(uiVirtualDirPath))
                {
                    return site;
                }
            }
            catch (Exception ex)
            {
                LoggerTool.LogException(ex, MethodBase.GetCurrentMethod().Name);
                // if for some reason we cannot get information from site we skip this site.
            }
        }

        // we havent been able to find anything so we return null.
        return null;
    }

    /// <summary>
    /// Returns default site.
    /// </summary>
    public Site GetDefaultSite()
    {
        // A site is treated as the default one only when both its name and its pool name match the
        // defaults.
        return ServerManager.Sites.FirstOrDefault(x =>
            x.Name == DEFAULT_SITE_NAME && x.ApplicationDefaults.ApplicationPoolName == DEFAULT_POOL_NAME);
    }

    public static void SetAppSettingsFromSite(Site site)
    {
        Properties.Settings.Default.AppName = site.Name;
        Properties.Settings.Default.ApplicationPoolName = site.ApplicationDefaults.ApplicationPoolName;

        // Only the first binding is parsed, and API and UI are both given that same address; when
        // parsing fails the stored address settings keep their previous values.
        var addres = site.GetAddress();
        if (addres != null)
        {
            Properties.Settings.Default.ApiAppProtocol = addres.Protocol;
            Properties.Settings.Default.ApiAppHost = addres.Host;
            Properties.Settings.Default.ApiAppPort = addres.Port;

            Properties.Settings.Default.UiAppProtocol = addres.Protocol;
            Properties.Settings.Default.UiAppHost = addres.Host;
            Properties.Settings.Default.UiAppPort = addres.Port;
        }

    }
}
