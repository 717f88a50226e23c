/*
 * ExistingInstance turns one IIS site and its application pool into a row of values and health
 * flags for a DevExpress view. The constructor reads every stored value and flag once. The two
 * display properties wrap the path and the address in href markup. ParsedVersion and IsUpToDate
 * are worked out again from the physical path on each read. GetPropertyError turns the stored
 * flags into critical errors for single properties.
 */
using Brivitro.Web.Installer.DataModels;
using Brivitro.Web.Installer.Properties;
using Brivitro.Web.Installer.Services;
using Brivitro.Web.Installer.Tools;
using DevExpress.XtraEditors.DXErrorProvider;
using Microsoft.Web.Administration;
using System.ComponentModel.DataAnnotations;
using System.IO;

namespace Brivitro.Web.Installer.Views.SelectExistingInstance
{
    using Settings = Brivitro.Web.Installer.Properties.Settings;
    public class ExistingInstance : IDXDataErrorInfo
    {
        public bool IsSelected { get; set; }
        public string SiteName { get; set; }
        public string PhysicalPath { get; set; }
        public string PhysicalPathDisplay
        {
            get
            {
                // The path becomes a link only if it is not blank and the directory exists on disk
                // at the time of the read; otherwise the raw value is returned, which may be null.
                if (!string.IsNullOrWhiteSpace(PhysicalPath) && Directory.Exists(PhysicalPath))
                {
                    return $"<href={PhysicalPath}>{PhysicalPath}</href>";
                }

                return PhysicalPath;
            }
        }
        public string PoolName { get; set; }
        public string Address { get; set; }
        public string AddressDisplay
        {
            get
            {
                // Unlike the path, the address gets no existence check, so any address that is not
                // blank becomes a link.
                if (!string.IsNullOrWhiteSpace(Address))
                {
                    return $"<href={Address}>{Address}</href>";
                }

                return Address;
            }
        }
        public string Version { get; set; }
        public bool ConnectionConfigured { get; set; }
        public bool PoolCorrect { get; set; }
        public bool PhysicalPathCorrect { get; set; }
        public Semver ParsedVersion
        {
            get
            {
                // This is not cached: every read asks PathInstallationTool again, so reading
                // IsUpToDate twice reads the version twice.
                return PathInstallationTool.GetVersion(PhysicalPath);
            }
        }

        public bool IsUpToDate
        {
            get
            {
                // A null version makes the whole expression false, because !null is null and null
                // == true is false. A lower version gives !true, which is false. An equal or
                // higher version gives true.
                return !ParsedVersion?.IsLowerThan(Settings.Default.WebPortalVersion) == true;
            }
        }

        public ExistingInstance(Site site, ApplicationPool pool)
        {
            // site is dereferenced directly here, so a non-null site is required even though the
            // later reads use null-conditionals.
            SiteName = site.Name;
            PoolName = site?.ApplicationDefaults?.ApplicationPoolName;
            PhysicalPath = site?.GetBrivitroWebDir();
            Address = site?.GetAddress()?.ToString();
            Version = site?.GetVersion()?.ToString();
            // The == true comparisons turn a null result into false.
            ConnectionConfigured = site?.IsConnectionConfigured() == true;
            // This only checks that a pool name exists and that a pool object was passed; the two
            // are never compared.
            PoolCorrect = !string.IsNullOrEmpty(PoolName) && pool != null;
            PhysicalPathCorrect = site?.AreFilesCorrect() == true;
        }

        public void GetPropertyError(string propertyName, ErrorInfo info)
        {
            // A null or empty property name leaves info untouched, so no error is shown.
            if (string.IsNullOrEmpty(propertyName))
            {
                return;
            }

            switch (propertyName)
            {
                case nameof(SiteName):
                    if (string.IsNullOrEmpty(SiteName))
                    {
                        info.ErrorText = "Site not loaded correctly";
                        info.ErrorType = ErrorType.Critical;
                    }
                    else if (!PoolCorrect)
                    {
                        // A missing site name takes priority; pool problems show on SiteName only
                        // when the name is present.
                        info.ErrorText = "Pool not found, instance corrupted";
                        info.ErrorType = ErrorType.Critical;
                    }
                    break;
                case nameof(PoolName):
                    if (!PoolCorrect)
                    {
                        info.ErrorText = "Pool not found, instance corrupted";
                        info.ErrorType = ErrorType.Critical;
                    }
                    break;
                case nameof(PhysicalPath):
                // The raw path and the display column share one flag, so both show the same error.
                case nameof(PhysicalPathDisplay):
                    if (!PhysicalPathCorrect)
                    {
                        info.ErrorText = "Directory not found, instance corrupted";
                        info.ErrorType = ErrorType.Critical;
                    }
                    break;
                // Address, Version and every other property never report errors.
                default:
                    break;
            }
        }

        /// <summary>
        /// This is left empty on purpose, so the grid shows no error for the whole row, only for
        /// single properties.
        /// </summary>
        public void GetError(ErrorInfo info)
        {
        }
    }
}
