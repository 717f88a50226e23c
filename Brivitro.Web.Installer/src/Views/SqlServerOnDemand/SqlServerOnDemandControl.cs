using Brivitro.Web.Installer.Base;
using System;

namespace Brivitro.Web.Installer.Views.SqlServerOnDemand;

/// <summary>Offers to install a local SQL Server Express for the repository, or to use a server the user already has.</summary>
public class SqlServerOnDemandControl : InstallerStepControl
{
    /// <summary>
    /// Each button raises exactly one service event. Cancel is separate from choosing an existing
    /// server.
    /// </summary>
    public SqlServerOnDemandControl(SqlServerOnDemandControlService viewService)
    {
        ViewService = viewService;
        Title = "Repository database server";
        AddText("Brivitro Portal keeps its repository in a MS SQL Server database. The installer can download and install MS SQL Server Express on this machine for it.");
        AddButton("I already have a MS SQL Server/Azure SQL instance", (s, e) => ViewService.SkipInstallation());
        AddButton("Install MS SQL Server Express", (s, e) => ViewService.RequestInstallation());
        AddButton("Cancel", (s, e) => ViewService.Cancel());
    }

    public SqlServerOnDemandControlService ViewService { get; }
}

/// <summary>
/// Each method raises its event. With no subscriber, nothing happens.
/// </summary>
public class SqlServerOnDemandControlService
{
    public event EventHandler Cancelled;
    public event EventHandler SkippedSqlServerInstallation;
    public event EventHandler RequestedSqlServerInstallation;

    public void Cancel() => Cancelled?.Invoke(this, EventArgs.Empty);

    public void SkipInstallation() => SkippedSqlServerInstallation?.Invoke(this, EventArgs.Empty);

    public void RequestInstallation() => RequestedSqlServerInstallation?.Invoke(this, EventArgs.Empty);
}
