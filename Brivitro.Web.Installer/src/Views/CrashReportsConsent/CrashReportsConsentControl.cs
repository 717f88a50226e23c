/*
 * Shows the crash-report question with two buttons that raise the service's ConsentGiven or
 * Skipped event. The page records nothing itself; what the answer means is left to the listeners.
 */
using Brivitro.Web.Installer.Base;
using DevExpress.XtraEditors;
using System;

namespace Brivitro.Web.Installer.Views.CrashReportsConsent;

/// <summary>Asks whether the portal may send crash reports in the background.</summary>
public class CrashReportsConsentControl : InstallerStepControl
{
    private readonly SimpleButton consentButton;

    public CrashReportsConsentControl(CrashReportsConsentControlService viewService)
    {
        ViewService = viewService;
        Title = "Help us improve Brivitro Portal";
        AddText("May the portal send crash reports (the error, its stack trace and the portal's version) when something goes wrong? No documentation content or credentials are sent.");
        consentButton = AddButton("Yes, send crash reports", (s, e) => ViewService.GiveConsent());
        AddButton("No, thanks", (s, e) => ViewService.Skip());
    }

    public CrashReportsConsentControlService ViewService { get; }

    /// <summary>
    /// Called after the page is shown, this puts focus on the consent button, so a key press that
    /// activates the focused button chooses consent.
    /// </summary>
    public void AfterNavigated() => consentButton.Focus();
}

public class CrashReportsConsentControlService
{
    public event EventHandler ConsentGiven;
    public event EventHandler Skipped;

    public void GiveConsent() => ConsentGiven?.Invoke(this, EventArgs.Empty);

    public void Skip() => Skipped?.Invoke(this, EventArgs.Empty);
}
