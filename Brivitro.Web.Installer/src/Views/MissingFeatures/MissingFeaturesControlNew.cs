/*
 * Shows which hosting prerequisites are missing and offers download-and-install, re-check or skip,
 * forwarding each button click to ViewService. The owner calls SetParametersAsync with the
 * detection results. It stores them in fields, resets the buttons and the grid, lets ViewService
 * prepare its actions for the start action, then builds the grid rows and composes the footnote
 * and info texts from those same fields. For each check, true means installed, false means missing
 * and null means the check gave no answer. Hyperlinks in the info text and in tooltips open
 * through the shell, and a delayed mouse-move handler shows a tooltip for the download button
 * while it is disabled.
 */
using Brivitro.CustomControls;
using Brivitro.Helpers.Extensions;
using Brivitro.Helpers.WinForms.Helpers;
using Brivitro.SQLServerExpressInstaller.Data;
using Brivitro.Web.Installer.Interfaces;
using Brivitro.Web.Installer.Services;
using Brivitro.Web.Installer.Tasks;
using Brivitro.Web.Installer.Tools;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using static Brivitro.Web.Installer.Interfaces.IInstallerTask;

namespace Brivitro.Web.Installer.Views.MissingFeatures
{
    public partial class MissingFeaturesControlNew : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Names shown in the Component column; each check produces at most one row under its name.
        /// </summary>
        private const string ASP_CORE_MODULE = "ASP.NET Core Module (part of .NET Core 8.0 Hosting Bundle)";
        private const string URL_REWRITE_MODULE = "URL Rewrite Module 2.1";
        private const string NET_CORE_RUNTIME = ".NET Core Runtime (part of .NET Core 8.0 Hosting Bundle)";
        /// <summary>
        /// These statuses use DevExpress HTML color tags, which the hypertext label editor on the
        /// Status column renders. The asterisk in UNKNOWN_STATUS refers to the footnote built by
        /// PrepareAdditionalInfo.
        /// </summary>
        private const string NOT_INSTALLED_STATUS = "<color=red>Not installed</color>";
        private const string UNKNOWN_STATUS = "<color=yellow>Unknown*</color>";
        private const string REINSTALL_REQUIRED_STATUS = "<color=red>Reinstall required</color>";

        /// <summary>
        /// Only SetParametersAsync writes these fields; the properties and Prepare methods below
        /// read them, so they are meaningful only after that call.
        /// </summary>
        private ActionType startAction;
        private bool? isRuntimeInstalled;
        private bool? isModuleInstalled;
        private bool? isModuleInstalledInIIS;
        private bool? isRewriteInstalled;
        private bool? isRewriteInstalledInIIS;
        /// <summary>
        /// Each entry becomes one "Windows feature" row, with its display name taken from
        /// IISFeatures.UserFriendlyDisplayName.
        /// </summary>
        private List<string> notInstalledFeatures;

        /// <summary>
        /// True if at least one detection returned null. This decides whether the "could not
        /// verify" footnote is shown.
        /// </summary>
        private bool AnythingNotVerified =>
            !isRuntimeInstalled.HasValue ||
            !isRewriteInstalled.HasValue ||
            !isRewriteInstalledInIIS.HasValue ||
            !isModuleInstalled.HasValue ||
            !isModuleInstalledInIIS.HasValue;

        /// <summary>
        /// Null counts as acceptable here; only an explicit false blocks skipping. Example: all
        /// checks true except isRewriteInstalled null, with an empty feature list, gives true. A
        /// single false, or any missing Windows feature, gives false.
        /// </summary>
        private bool SkipOptionAvailable =>
            notInstalledFeatures.Count == 0 &&
            isModuleInstalled != false &&
            isModuleInstalledInIIS != false &&
            isRewriteInstalled != false &&
            isRewriteInstalledInIIS != false &&
            isRuntimeInstalled != false;

        public MissingFeaturesControlService ViewService { get; }

        public MissingFeaturesControlNew(MissingFeaturesControlService viewService)
        {
            // Must run first, because every control used below is created inside
            // InitializeComponent.
            InitializeComponent();

            ViewService = viewService;
        }

        private void reCheckSimpleButton_Click(object sender, EventArgs e)
        {
            ViewService.Recheck();
        }

        private async void DownloadAndInstallSimpleButtonClickAsync(object sender, EventArgs e)
        {
            ViewService.DownloadAndInstall();
        }

        private void skipCheckSimpleButton_Click(object sender, EventArgs e)
        {
            ViewService.Skip();
        }

        /// <summary>
        /// Can be called again to refresh the view, for example after a re-check. The reset steps
        /// undo what the previous call made visible.
        /// </summary>
        internal async Task SetParametersAsync(ActionType _startAction, bool? _isRuntimeInstalled, bool? _isModuleInstalled, bool? _isModuleInstalledInIIS, bool? _isRewriteInstalled, bool? _isRewriteInstalledInIIS, List<string> _notInstalledFeatures)
        {
            startAction = _startAction;
            isRuntimeInstalled = _isRuntimeInstalled;
            isModuleInstalled = _isModuleInstalled;
            isModuleInstalledInIIS = _isModuleInstalledInIIS;
            isRewriteInstalled = _isRewriteInstalled;
            isRewriteInstalledInIIS = _isRewriteInstalledInIIS;
            notInstalledFeatures = _notInstalledFeatures;

            // reset
            skipCheckSimpleButtonLayoutControlItem.SetVisibility(false);
            // Clears the old rows so they are not shown while the new list is being built
            // asynchronously.
            componentsGridControl.DataSource = null;

            ViewService.InitActions(startAction);
            ResetOnlineButton();
            // Runs after ResetOnlineButton, which re-enables the button but does not touch its
            // text.
            SetProperTextOfOnlineButton();

            var missingComponents = await PrepareMissingComponentsListAsync();
            componentsGridControl.DataSource = missingComponents;

            // The two Prepare methods read the fields set above and the button captions set by
            // SetProperTextOfOnlineButton, so they have to run last.
            PrepareAdditionalInfo();
            PrepareInfoBelow();
        }

        private void PrepareInfoBelow()
        {
            var infoBelow = new StringBuilder();

            // Button captions are read at runtime, so the wording follows whatever label
            // SetProperTextOfOnlineButton chose, such as "Continue installation".
            infoBelow.AppendLine($"Choose <b>{downloadAndInstallSimpleButton.Text}</b> if you can connect " +
                $"to the Internet (all required components will be downloaded and installed automatically).");
            infoBelow.AppendLine();
            infoBelow.AppendLine($"Otherwise, manually download and install the components from the list, " +
                $"then choose <b>{reCheckSimpleButton.Text}</b>.");
            infoBelow.AppendLine();

            infoBelow.AppendLine("If you installed one of the components above, and it's still listed as not installed, restart the Brivitro Portal installer.");

            // The skip button was hidden during the reset in SetParametersAsync. It comes back
            // only together with this paragraph.
            if (SkipOptionAvailable)
            {
                infoBelow.AppendLine();
                infoBelow.AppendLine($"If you have already installed all the missing components, choose <b>{skipCheckSimpleButton.Text}</b>. Please remember that if the components are not installed on your machine, the Brivitro Portal <u>will not work properly</u>.");

                skipCheckSimpleButtonLayoutControlItem.SetVisibility(true);
            }

            infoBelowLabelControl.Text = infoBelow.ToString();
        }

        private void PrepareAdditionalInfo()
        {
            var additionalInfo = new StringBuilder();

            if (AnythingNotVerified)
                additionalInfo.AppendLine($"<size=7>* the installer could not verify if the component is installed</size>");

            // The builder is empty exactly when AnythingNotVerified is false, so the footnote row
            // is hidden whenever every check returned a value.
            if (additionalInfo.Length == 0)
            {
                additionalInfoLabelControlLayoutControlItem.SetVisibility(false);
            }
            else
            {
                additionalInfoLabelControlLayoutControlItem.SetVisibility(true);
                // The label renders HTML, so line breaks must be given as <br> tags.
                additionalInfoLabelControl.Text = additionalInfo.ToString().Replace(Environment.NewLine, "<br>");
            }
        }

        /// <summary>
        /// Builds the rows in a fixed order: runtime, ASP.NET Core module, URL Rewrite, then each
        /// Windows feature. An empty list means nothing is missing.
        /// </summary>
        private async Task<List<ComponentMissing>> PrepareMissingComponentsListAsync()
        {
            List<ComponentMissing> missingComponents = new List<ComponentMissing>();

            // "!= true" covers both false (Not installed) and null (Unknown).
            if (isRuntimeInstalled != true)
            {
                missingComponents.Add(new ComponentMissing
                {
                    ComponentName = NET_CORE_RUNTIME,
                    Status = isRuntimeInstalled == false ? NOT_INSTALLED_STATUS : UNKNOWN_STATUS,
                    DownloadLink = "<href=https://download.visualstudio.microsoft.com/download/pr/2a7ae819-fbc4-4611-a1ba-f3b072d4ea25/32f3b931550f7b315d9827d564202eeb/dotnet-hosting-8.0.0-win.exe>Click here</href>"
                });
            }

            // Priority: missing outright, then installed but not registered in IIS (reinstall),
            // then unknown. Example: isModuleInstalled true and isModuleInstalledInIIS false gives
            // a "Reinstall required" row. isModuleInstalled true and isModuleInstalledInIIS null
            // gives an "Unknown" row.
            if (isModuleInstalled == false)
            {
                // The link depends on the runtime result, which may be null.
                string downloadLink = await NETFeatures.GetProperHostingBundleLinkAsync(isRuntimeInstalled);

                missingComponents.Add(new ComponentMissing
                {
                    ComponentName = ASP_CORE_MODULE,
                    Status = NOT_INSTALLED_STATUS,
                    DownloadLink = $"<href={downloadLink}>Click here</href>"
                });
            }
            else if (isModuleInstalledInIIS == false)
            {
                // General download page, used as the fallback. It is replaced by the direct
                // installer when the exact bundle version is found, or by a version-specific URL
                // when a version is known and the helper returns a non-blank link.
                string downloadLink = "https://dotnet.microsoft.com/en-us/download/dotnet/8.0";

                var (isExactVersion, version) = await NETFeatures.IsExactHostingBundleVersionInstalledAsync();

                if (isExactVersion == true)
                {
                    downloadLink = "https://download.visualstudio.microsoft.com/download/pr/2a7ae819-fbc4-4611-a1ba-f3b072d4ea25/32f3b931550f7b315d9827d564202eeb/dotnet-hosting-8.0.0-win.exe";
                }
                else if (version != null)
                {
                    string bundleDownloadLink = NETFeatures.GetUserHostingBundleDownloadURL(version);

                    if (!string.IsNullOrWhiteSpace(bundleDownloadLink))
                        downloadLink = bundleDownloadLink;
                }

                missingComponents.Add(new ComponentMissing
                {
                    ComponentName = ASP_CORE_MODULE,
                    Status = REINSTALL_REQUIRED_STATUS,
                    DownloadLink = $"<href={downloadLink}>Click here</href>"
                });
            }
            else if (isModuleInstalled == null || isModuleInstalledInIIS == null)
            {
                // Uses the first URL in the helper's list. If that list is empty, FirstOrDefault
                // returns null and the href is left empty.
                missingComponents.Add(new ComponentMissing
                {
                    ComponentName = ASP_CORE_MODULE,
                    Status = UNKNOWN_STATUS,
                    DownloadLink = $"<href={NETFeatures.HostingBundleDownloadUrls.FirstOrDefault()}>Click here</href>"
                });
            }

            // Same priority pattern as the module: not installed, then not registered in IIS, then
            // unknown.
            if (isRewriteInstalled == false)
            {
                missingComponents.Add(new ComponentMissing
                {
                    ComponentName = URL_REWRITE_MODULE,
                    Status = NOT_INSTALLED_STATUS,
                    DownloadLink = $"<href={IISFeatures.URLRewriteModuleDownloadUrls.FirstOrDefault()}>Click here</href>"
                });
            }
            else if (isRewriteInstalledInIIS == false)
            {
                missingComponents.Add(new ComponentMissing
                {
                    ComponentName = URL_REWRITE_MODULE,
                    Status = REINSTALL_REQUIRED_STATUS,
                    DownloadLink = $"<href={IISFeatures.URLRewriteModuleDownloadUrls.FirstOrDefault()}>Click here</href>"
                });
            }
            else if (isRewriteInstalled == null || isRewriteInstalledInIIS == null)
            {
                missingComponents.Add(new ComponentMissing
                {
                    ComponentName = URL_REWRITE_MODULE,
                    Status = UNKNOWN_STATUS,
                    DownloadLink = $"<href={IISFeatures.URLRewriteModuleDownloadUrls.FirstOrDefault()}>Click here</href>"
                });
            }

            // The null-conditional check lets a null list add no rows.
            if (notInstalledFeatures?.Count > 0)
            {
                foreach (var feature in notInstalledFeatures)
                {
                    // Windows features are enabled rather than downloaded, so this cell is plain
                    // text and not a link.
                    missingComponents.Add(new ComponentMissing
                    {
                        ComponentName = $"{IISFeatures.UserFriendlyDisplayName(feature)} (Windows feature)",
                        Status = $"<color=red>Not enabled",
                        DownloadLink = "Bundled with Windows"
                    });
                }
            }

            return missingComponents;
        }

        /// <summary>
        /// Only Install and Upgrade are handled. For any other action, the caption and size stay as
        /// they were.
        /// </summary>
        private void SetProperTextOfOnlineButton()
        {
            switch (startAction)
            {
                case ActionType.Install:
                    {
                        downloadAndInstallSimpleButton.Text = "Continue installation";
                        // Setting minimum and maximum to the same size fixes the button width in
                        // the layout, so each caption is sized here.
                        downloadAndInstallSimpleButton.MinimumSize = new System.Drawing.Size(140, 30);
                        downloadAndInstallSimpleButton.MaximumSize = new System.Drawing.Size(140, 30);
                        break;
                    }
                case ActionType.Upgrade:
                    {
                        downloadAndInstallSimpleButton.Text = "Continue upgrade";
                        downloadAndInstallSimpleButton.MinimumSize = new System.Drawing.Size(130, 30);
                        downloadAndInstallSimpleButton.MaximumSize = new System.Drawing.Size(130, 30);
                        break;
                    }
            }
        }

        /// <summary>
        /// Rebuilds the SuperToolTip on every call, so each refresh starts from an enabled button
        /// with the default tooltip.
        /// </summary>
        private void ResetOnlineButton()
        {
            downloadAndInstallSimpleButton.Enabled = true;

            var superToolTip = new SuperToolTip();
            superToolTip.AllowHtmlText = DefaultBoolean.True;
            superToolTip.Items.Add($"Automatically download and install all required components.<br>The Internet connection is necessary.");
            downloadAndInstallSimpleButton.SuperTip = superToolTip;
        }

        /// <summary>
        /// UseShellExecute makes the OS open the URL in the default handler. A failure is only
        /// logged; the user sees nothing.
        /// </summary>
        private void OnHyperlinkClick(object sender, HyperlinkClickEventArgs e)
        {
            try
            {
                Process.Start(new ProcessStartInfo(e.Link)
                {
                    UseShellExecute = true
                });
            }
            catch (Exception ex)
            {
                LoggerTool.LogException(ex, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Handles links inside tooltips in the same way as OnHyperlinkClick.
        /// </summary>
        private void ToolTipControllerHyperlinkClick(object sender, HyperlinkClickEventArgs e)
        {
            try
            {
                Process.Start(new ProcessStartInfo(e.Link)
                {
                    UseShellExecute = true
                });
            }
            catch (Exception ex)
            {
                LoggerTool.LogException(ex, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// The disabled button does not receive mouse events itself, so its tooltip is hidden when
        /// the mouse leaves the parent layout control.
        /// </summary>
        private void HideTooltipOnParentControlMouseLeave(object sender, EventArgs e)
        {
            FormHelpers.HideTooltipOnParentControlMouseLeave(downloadAndInstallSimpleButton, toolTipController);
        }

        private async void ShowTooltipForDisabledControlAsync(object sender, MouseEventArgs e)
        {
            // The 500 ms delay means Control.MousePosition is read after the wait, so the tooltip
            // is placed at the cursor's current position.
            await Task.Delay(500);
            FormHelpers.ShowTooltipForDisabledControl(sender as Control, downloadAndInstallSimpleButton, toolTipController, Control.MousePosition);
        }

        internal void AfterNavigating()
        {
            // Called by the owner after this view is shown, so keyboard focus starts on Re-check.
            reCheckSimpleButton.Focus();
        }

        /// <summary>
        /// Hides some items from the grid's column header menu. The designer already disables
        /// sorting and grouping, so these items would do nothing here.
        /// </summary>
        private void GridViewPopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // Only the column header menu is changed; other menu types are left as they are.
            if (e.MenuType != GridMenuType.Column)
                return;

            DevExpress.XtraGrid.Menu.GridViewColumnMenu menuToHide = e.Menu as DevExpress.XtraGrid.Menu.GridViewColumnMenu;

            // Two captions come from the active GridLocalizer and follow its language. The third
            // is a literal English string. Matching ignores case.
            string[] menuToCheck = new string[3] { GridLocalizer.Active.GetLocalizedString(GridStringId.MenuColumnSortAscending), GridLocalizer.Active.GetLocalizedString(GridStringId.MenuColumnBestFit), "Show Group By Box" };

            foreach (DevExpress.Utils.Menu.DXMenuItem item in menuToHide.Items)
            {
                if (menuToCheck.Contains(item.Caption, StringComparer.OrdinalIgnoreCase))
                {
                    item.Visible = false;
                }
            }
        }
    }
}
