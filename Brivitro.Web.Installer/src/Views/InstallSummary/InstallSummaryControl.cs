/*
 * The install summary page, with a fixed title and message; when the service reports the app's
 * URL, the message is replaced by one that names it.
 */
using Brivitro.Web.Installer.Base;
using System;

namespace Brivitro.Web.Installer.Views.InstallSummary;

/// <summary>The last page of an install: where the portal is reachable.</summary>
public class InstallSummaryControl : OpenAppSummaryControl
{
    public InstallSummaryControl(InstallSummaryControlService viewService)
        : base(viewService, "Brivitro Portal is installed", "Brivitro Portal has been installed.")
    {
        ViewService = viewService;
        // Each reported URL rewrites the whole message, so the last one reported is the one shown.
        ViewService.AppUrlChanged += (s, url) => MessageLabel.Text = $"Brivitro Portal has been installed.{Environment.NewLine}It is available at {url}";
    }

    public InstallSummaryControlService ViewService { get; }
}

public class InstallSummaryControlService : OpenAppSummaryControlService
{
}
