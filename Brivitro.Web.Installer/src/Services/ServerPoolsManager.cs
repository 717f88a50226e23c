using System;
using Brivitro.Web.Installer.Exceptions;
using Brivitro.Web.Installer.Tools;
using Microsoft.Web.Administration;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Brivitro.Web.Installer.Services;

/// <summary>
/// Wraps a Microsoft.Web.Administration ServerManager; every mutating method commits its changes
/// immediately, so each call is persisted on its own.
/// </summary>
internal class ServerPoolsManager
{
    public ServerManager ServerManager { get; }

    public ServerPoolsManager(ServerManager serverManager)
    {
        ServerManager = serverManager;
    }

    public ApplicationPool Add(string name)
    {
        var pool = ServerManager.ApplicationPools.Add(name);
        // A null runtime version sets the pool to "No Managed Code"; together with the loaded user
        // profile this is the configuration every pool created here gets.
        pool.ManagedRuntimeVersion = null;
        pool.ProcessModel.LoadUserProfile = true;
        ServerManager.CommitChanges();
        return pool;
    }

    public bool Has(string name)
    {
        return ServerManager.ApplicationPools.Any(x => x.Name == name);
    }

    public ApplicationPool Get(string name)
    {
        if (!Has(name))
        {
            var ex = new ServerPoolNotExistsException();
            LoggerTool.LogException(ex, MethodBase.GetCurrentMethod().Name);
            throw ex;
        }

        // The Has check above makes a missing pool surface as ServerPoolNotExistsException rather
        // than whatever the indexer does on an unknown name.
        return ServerManager.ApplicationPools[name];
    }

    public void Remove(string name)
    {
        if (!Has(name))
        {
            var ex = new ServerPoolNotExistsException();
            LoggerTool.LogException(ex, MethodBase.GetCurrentMethod().Name);
            throw ex;
        }

        // Get repeats the existence check; the pool is fetched only after Remove has already
        // confirmed it exists.
        var pool = Get(name);
        ServerManager.ApplicationPools.Remove(pool);
        ServerManager.CommitChanges();
    }

    /// <summary>
    /// Returns false only for a missing pool; any other failure from Remove or CommitChanges still
    /// propagates.
    /// </summary>
    public bool TryRemove(string name)
    {
        try
        {
            Remove(name);
        }
        catch (ServerPoolNotExistsException ex)
        {
            LoggerTool.LogException(ex, MethodBase.GetCurrentMethod().Name);
            // we ignore this.
            return false;
        }

        return true;
    }

    /// <summary>
    /// Pools are matched by name against the pools of sites recognised by GetAllBrivitroSites, so a
    /// pool shared by another site is included as well.
    /// </summary>
    public IEnumerable<ApplicationPool> GetAllBrivitroPools()
    {
        List<ApplicationPool> pools = new List<ApplicationPool>();
        List<string> poolNames = new List<string>();
        try
        {
            // Any failure while listing sites is swallowed, which leaves the result empty rather
            // than throwing.
            poolNames = new ServerSitesManager(ServerManager)?.GetAllBrivitroSites()?.Select(x => x.ApplicationDefaults?.ApplicationPoolName)?.ToList();
        }
        catch { }


        // Covers both null names and an empty list; either way no pool is scanned.
        if (poolNames?.Any() != true)
        {
            // we return empty list since there is no need to check each application pool for containing reference to brivitro site.
            return pools;
        }

        // we iterate though app pools
        foreach (var pool in ServerManager.ApplicationPools.Cast<ApplicationPool>())
        {
            try
            {
                // check whether the pool is contained in the collection of app pools reffered by 
                if (poolNames.Contains(pool.Name))
                {
                    pools.Add(pool);
                }
            }
            catch (Exception ex)
            {
                LoggerTool.LogException(ex, MethodBase.GetCurrentMethod().Name);
            }
        }

        return pools;
    }
}
