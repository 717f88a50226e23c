using Brivitro.Web.Installer.Base;
using Brivitro.Web.Installer.Interfaces;
using Brivitro.Web.Installer.Interfaces.DataModels;
using Brivitro.Web.Installer.Properties;
using Brivitro.Web.Installer.Services;
using Brivitro.Web.Installer.Tools;
using DevExpress.XtraEditors;
using Microsoft.Web.Administration;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.Web.Installer.Views.SelectExistingInstance;

/// <summary>
/// Lists the portal instances found in IIS; the user picks the one to upgrade, configure or uninstall, or goes on to
/// choose a folder.
/// </summary>
public class SelectExistingInstanceControl : InstallerStepControl
{
    private readonly DataGridView grid;
    private readonly Label descriptionLabel;

    public SelectExistingInstanceControl(SelectExistingInstanceControlService viewService)
    {
        ViewService = viewService;
        descriptionLabel = AddText(string.Empty);
        grid = new DataGridView
        {
            Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, AutoGenerateColumns = false,
            RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };
        foreach (var (property, header) in new[] { ("SiteName", "Site"), ("Address", "Address"), ("Version", "Version"), ("PhysicalPath", "Folder") })
        {
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = property, HeaderText = header });
        }
        Body.Controls.Add(grid);
        grid.BringToFront();
        AddButton("Next", (s, e) => ViewService.Select(ChosenActionType, SelectedInstance));
        AddButton("Other folder...", (s, e) => ViewService.ChooseOtherLocation());
        AddButton("Back", (s, e) => ViewService.Back());
    }

    public SelectExistingInstanceControlService ViewService { get; }

    public IInstallerTask.ActionType? ChosenActionType { get; set; }

    public IList<ExistingInstance> Instances { get; private set; } = new List<ExistingInstance>();

    public ExistingInstance SelectedInstance => grid.CurrentRow?.DataBoundItem as ExistingInstance ?? Instances.FirstOrDefault();

    public void SetLabels()
    {
        var verb = ChosenActionType switch
        {
            IInstallerTask.ActionType.Upgrade => "upgrade",
            IInstallerTask.ActionType.Uninstall => "uninstall",
            _ => "configure"
        };
        Title = $"Choose the instance to {verb}";
        descriptionLabel.Text = $"These Brivitro Portal instances are installed in Microsoft IIS (web server). Choose the one to {verb}, or choose its folder.";
    }

    /// <summary>Loads the instances found in IIS; false when there is none, and the page is then not shown.</summary>
    public bool LoadData()
    {
        Instances = Tools.Helpers.LoadExistingInstances(ViewService.ServerManager);
        grid.DataSource = Instances.ToList();
        return Instances.Count > 0;
    }
}

public class SelectExistingInstanceControlService
{
    public ServerManager ServerManager { get; set; }

    public event EventHandler<InstallerTaskResult.StatusCode> Configured;

    /// <summary>
    /// Takes the instance's site, pool, address and folder into the settings the later tasks use. An instance that
    /// is broken, or already up to date for an upgrade, is refused with a message.
    /// </summary>
    public bool Select(IInstallerTask.ActionType? action, ExistingInstance instance)
    {
        if (instance == null)
        {
            return false;
        }
        if (!instance.PoolCorrect || !instance.PhysicalPathCorrect)
        {
            XtraMessageBox.Show("The selected instance is corrupted: its pool or folder was not found.", "Instance corrupted", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }
        if (action == IInstallerTask.ActionType.Upgrade && instance.IsUpToDate)
        {
            XtraMessageBox.Show("The selected Brivitro Portal instance is up to date.", "Version up to date", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return false;
        }
        var site = new ServerSitesManager(ServerManager).Get(instance.SiteName);
        ServerSitesManager.SetAppSettingsFromSite(site);
        Properties.Settings.Default.InstallationPath = instance.PhysicalPath;
        Properties.Settings.Default.IsDefaultPathUsed = false;
        Configured?.Invoke(this, InstallerTaskResult.StatusCode.Success);
        return true;
    }

    /// <summary>Goes on to the folder choice (the next task runs when this one did not succeed).</summary>
    public void ChooseOtherLocation() => Configured?.Invoke(this, InstallerTaskResult.StatusCode.Skip);

    public void Back() => Configured?.Invoke(this, InstallerTaskResult.StatusCode.Back);
}
