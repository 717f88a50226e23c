/*
 * Chooses which licences of an account count and what state they produce together. If any licence
 * is active, all active ones are returned, ordered by SubscriptionStart, with a Valid state.
 * Otherwise the licence with the latest start is returned alone, with whatever state
 * LicenseStatePicker gives it. No licences at all yields an empty list and an Invalid state.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.AccountLicense.Models;
using Brivitro.AccountLicense.Tools.LicenseState;
using Brivitro.LicenseFile;

namespace Brivitro.AccountLicense.Tools;

public static class LicensePicker
{
    public static LicenseInfoWithState GetLicensesWithState(LicenseFileModel accountLicense)
    {
        LicenseStateDTO state = new(LicenseStateEnum.Invalid);
        IList<FileLicenseModel> CurrentLicenses = new List<FileLicenseModel>();

        if (accountLicense == null || accountLicense.Licenses == null || accountLicense.Licenses?.Count == 0)
            return new LicenseInfoWithState(CurrentLicenses, state);

        CurrentLicenses = GetActiveLicenses(accountLicense);

        if (CurrentLicenses != null && CurrentLicenses.Count > 0)
        {
            state = new LicenseStateDTO(LicenseStateEnum.Valid);
        }
        else if (CurrentLicenses == null || CurrentLicenses.Count == 0)
        {
            // OrderBy is stable, so among licences with equal start times the one listed last in
            // the file is picked.
            var lastLicense = GetLastStartedLicense(accountLicense);

            state = LicenseStatePicker.GetState(lastLicense);

            // The result is a one-element array, so callers cannot add to this list.
            CurrentLicenses = new FileLicenseModel[]
            {
                lastLicense //Return single with the latest status
            };
        }

        return new LicenseInfoWithState(CurrentLicenses, state);
    }

    private static IList<FileLicenseModel> GetActiveLicenses(LicenseFileModel license)
    {
        var licensesList = license.Licenses?.GetActiveLicensesOnly();
        return licensesList?.OrderBy(x => x.SubscriptionStart)?.ToList();
    }

    private static FileLicenseModel GetLastStartedLicense(LicenseFileModel license)
    {
        var orderedLicenses = license.Licenses?.OrderBy(x => x.SubscriptionStart);
        return orderedLicenses?.LastOrDefault();
    }
}
