using Brivitro.Web.Installer.Interfaces.DataModels;
using System;

namespace Brivitro.Web.Installer.Views.SqlServerInstallationDetails;

/// <summary>The outcome of the SQL Server Express details page: confirmed (the fields are valid) or back.</summary>
public class SqlServerInstallationDetailsService
{
    public event EventHandler<InstallerTaskResult.StatusCode> DetailsProvided;

    public void DetailsConfirmed() => DetailsProvided?.Invoke(this, InstallerTaskResult.StatusCode.Success);

    public void Back() => DetailsProvided?.Invoke(this, InstallerTaskResult.StatusCode.Back);
}
