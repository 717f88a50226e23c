/*
 * Filters file licences down to those whose computed state is valid, through LicenseStatePicker.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.LicenseFile;

namespace Brivitro.AccountLicense.Tools
{
    public static class FileLicenseModelExtension
    {
        public static IList<FileLicenseModel> GetActiveLicensesOnly(this IList<FileLicenseModel> licenses)
        {
            // Null or empty input gives a new empty list rather than null.
            if (licenses == null || licenses.Count == 0) return new List<FileLicenseModel>();
            return licenses.Where(x => LicenseStatePicker.GetState(x).IsValid()).ToList();
        }
    }
}
