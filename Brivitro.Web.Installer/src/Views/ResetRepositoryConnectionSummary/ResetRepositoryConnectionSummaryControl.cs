/*
 * The summary page after a repository connection reset, with a fixed title and message. When the
 * service reports the app's URL, the message changes to ask the user to open it and connect a
 * repository again.
 */
using Brivitro.Web.Installer.Base;
using System;

namespace Brivitro.Web.Installer.Views.ResetRepositoryConnectionSummary;

/// <summary>The last page of a repository connection reset.</summary>
public class ResetRepositoryConnectionSummaryControl : OpenAppSummaryControl
{
    public ResetRepositoryConnectionSummaryControl(ResetRepositoryConnectionSummaryControlService viewService)
        : base(viewService, "The repository connection is reset", "The portal's repository connection has been cleared. The portal asks for its repository on the next sign-in.")
    {
        ViewService = viewService;
        // Each reported URL rewrites the whole message.
        ViewService.AppUrlChanged += (s, url) => MessageLabel.Text = $"The portal's repository connection has been cleared.{Environment.NewLine}Open {url} to connect it to a repository again.";
    }

    public ResetRepositoryConnectionSummaryControlService ViewService { get; }
}

public class ResetRepositoryConnectionSummaryControlService : OpenAppSummaryControlService
{
}
