/*
 * Validates license keys and stores an accepted key in the local settings, the repository, or
 * both. UseKey drives the flow: it builds a LicenseValidation from the program's major version,
 * the project-file flag and the connection string. It then registers a message-box handler for
 * each failure result through SetDefaultMessageBoxValidationMessages and checks the key. A key
 * that passes goes to ChangeLocalLicense and/or ChangeRepositoryLicense, depending on
 * StaticData.IsProjectFile and the caller's flag. The class reads shared state from StaticData and
 * LastConnectionInfo.LOGIN_INFO, and GetStrongestKey compares a given key against the locally
 * stored one.
 */
using System;
using ValbeRio.Tools;
using ValbeRio.Tools.MessageBoxes;
using ValbeRio.Forms.Tools;
using ValbeRio.RepositoryCreator;
using ValbeRio.Tools.Exceptions;
using Brivitro.LicenseHelperLibrary.Enums;
using Brivitro.LicenseHelperLibrary.Exceptions;
using Brivitro.LicenseHelperLibrary.License;
using Brivitro.LicenseHelperLibrary.Repository;

namespace ValbeRio.UserControls.LoginForm.OtherTools
{
    /// <summary>
    /// Holds one current key per instance; the static members work without an instance and rely
    /// only on StaticData and LastConnectionInfo.
    /// </summary>
    public class LicenseTools
    {
        /// <summary>
        /// Parses the string right away, so a bad key still yields an instance;
        /// IsParsableLicenseSet reports whether parsing succeeded.
        /// </summary>
        public LicenseTools(string licenseKey)
        {
            CurrentLicenseKey = new LicenseKey(licenseKey);
        }
        /// <summary>
        /// Replaced only after UseKey validates and stores a new key, or from a derived class.
        /// </summary>
        public LicenseKey CurrentLicenseKey { get; protected set; }

        /// <summary>
        /// Reflects parsing only; it says nothing about version support, expiry or repository
        /// state.
        /// </summary>
        public bool IsParsableLicenseSet { get { return CurrentLicenseKey.IsParsableLicense; } }

        /// <summary>
        /// Validates the current key's Code string through the static check, so no message handlers
        /// from SetDefaultMessageBoxValidationMessages are registered for this path.
        /// </summary>
        public bool CheckIfValidLicenseSet()
        {
            return CheckIfIsValid(CurrentLicenseKey.Code);
        }

        /// <summary>
        /// Builds a fresh validator on every call and returns true only for Success; every other
        /// result, whatever its cause, collapses to false.
        /// </summary>
        public static bool CheckIfIsValid(string licenseKey)
        {
            return new LicenseValidation(ProgramVersion.Major, StaticData.IsProjectFile, StaticData.BrivitroConnectionString)
                .CheckIfIsValid(licenseKey, null) == ValidationResultEnum.ValidationResult.Success;
        }

        /// <summary>
        /// Registers one message-box action per non-success result; because each call adds or
        /// replaces, running this twice on the same validator does not stack duplicate dialogs.
        /// Every lambda captures owner, so the dialogs are parented to that form, or to none when
        /// it is null. Each Show call passes a main text with inline href markup and a second,
        /// plain-text variant that spells out the contact options.
        /// </summary>
        public static void SetDefaultMessageBoxValidationMessages(LicenseValidation licenseValidation,
            System.Windows.Forms.Form owner = null)
        {
            licenseValidation.AddOrReplaceValidationAction(ValidationResultEnum.ValidationResult.NoLicense, (key, connectionParemeters) =>
                    GeneralMessageBoxesHandling.Show("Please provide a valid license key.", "Error",
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, null, 1, owner,
                        "No license key found. Please enter valid license key using Brivitro Desktop."
                        + Environment.NewLine + Environment.NewLine +
                        "- Visit our website and buy a license: https://vendor.example/pricing" + Environment.NewLine +
                        "- Get a free trial: https://vendor.example/free-trial" + Environment.NewLine +
                        "- Get support: https://vendor.example/support" + Environment.NewLine +
                        "- Talk to sales: sales@vendor.example", null))
                .AddOrReplaceValidationAction(ValidationResultEnum.ValidationResult.IncorrectKey, (key, connectionParemeters) =>
                {
                    // Unknown-type failures show the exception's own message; every other
                    // initialization failure falls through and shows the inner exception's message
                    // instead.
                    if (key.InitializationException is UnknownLicenseTypeException)
                    {
                        GeneralMessageBoxesHandling.Show("Incorrect key."
                            + Environment.NewLine
                            + Environment.NewLine
                            + key.InitializationException?.Message
                            + Environment.NewLine + "License key seems to be incorrect."
                            + Environment.NewLine + Environment.NewLine
                            + "Please contact <href=mailto:support@vendor.example?subject=Incorrect license key>support</href> or enter new key."
                                    , "Error",
                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, null, 1, owner,
                            "Invalid license key. Please enter valid license key using Brivitro Desktop."
                            + Environment.NewLine + Environment.NewLine +
                            "- Get support: https://vendor.example/support" + Environment.NewLine +
                            "- Visit our website and buy a license: https://vendor.example/pricing" + Environment.NewLine +
                            "- Talk to sales: sales@vendor.example", null);
                        // Returning here keeps the generic incorrect-key dialog below from
                        // appearing as a second box.
                        return;
                    }
                    // When the inner message is null or empty, for example when the initialization
                    // exception has no inner exception, the text is just "Incorrect key." with no
                    // trailing blank lines.
                    GeneralMessageBoxesHandling.Show("Incorrect key."
                        + (string.IsNullOrEmpty(key.InitializationException?.InnerException?.Message) ?
                        string.Empty :
                        Environment.NewLine + Environment.NewLine + key.InitializationException?.InnerException?.Message)
                        , "Error",
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, null, 1, owner,
                        "Invalid license key. Please enter valid license key using Brivitro Desktop."
                        + Environment.NewLine + Environment.NewLine +
                        "- Get support: https://vendor.example/support" + Environment.NewLine +
                        "- Visit our website and buy a license: https://vendor.example/pricing" + Environment.NewLine +
                        "- Talk to sales: sales@vendor.example", null);
                })
                .AddOrReplaceValidationAction(ValidationResultEnum.ValidationResult.LiteLicenseNotSupported, (key, connectionParemeters) =>
                        GeneralMessageBoxesHandling.Show("Brivitro no longer supports Lite edition."
                        + Environment.NewLine + Environment.NewLine
                        + "Please enter valid license key. You can <href=https://vendor.example/free-trial?utm_source=App&utm_medium=App>get a free trial key</href>, <href=https://vendor.example/pricing?utm_source=App&utm_medium=App>purchase a license</href> or downgrade to older version of Brivitro."
                        + Environment.NewLine + Environment.NewLine
                        + "If you need help <href=mailto:support@vendor.example?subject=Insufficient (Lite) license key>contact support</href>.", "Error",
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, null, 1, owner,
                        "No license key found. Please enter valid license key using Brivitro Desktop."
                        + Environment.NewLine + Environment.NewLine +
                        "- Visit our website and buy a license: https://vendor.example/pricing" + Environment.NewLine +
                        "- Get a free trial: https://vendor.example/free-trial" + Environment.NewLine +
                        "- Get support: https://vendor.example/support" + Environment.NewLine +
                        "- Talk to sales: sales@vendor.example", null))
                .AddOrReplaceValidationAction(ValidationResultEnum.ValidationResult.UnsupportedLicenseForCurrentVersion, (key, connectionParemeters) =>
                    {
                        // Uses the same ProgramVersion.Major that the validator was built with, so
                        // the number shown matches the version the key was checked against.
                        GeneralMessageBoxesHandling.Show($"Your license key does not support Brivitro {ProgramVersion.Major}."
                            + Environment.NewLine + Environment.NewLine
                            + "Enter new key or <href=mailto:sales@vendor.example>talk to sales</href>."
                                , "Error",
                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, null, 1, owner,
                            $"Your license key does not support Brivitro {ProgramVersion.Major}."
                            + Environment.NewLine + "Enter new key or talk to sales." + Environment.NewLine + Environment.NewLine +
                            "- Talk to sales: sales@vendor.example" + Environment.NewLine +
                            "- Visit our website and buy a license: https://vendor.example/pricing" + Environment.NewLine +
                            "- Get support: https://vendor.example/support", null);
                })
                .AddOrReplaceValidationAction(ValidationResultEnum.ValidationResult.TrialExpired, (key, connectionParemeters) =>
                        GeneralMessageBoxesHandling.Show($"Your trial ended (on {key.ExpirationDate:yyyy-MM-dd})."
                            + Environment.NewLine + Environment.NewLine
                            + "<href=https://vendor.example/pricing>Calculate price of subscription</href> or <href=mailto:sales@vendor.example>talk to sales</href>."
                                , "Error",
                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, null, 1, owner,
                            $"Your trial ended (on {key.ExpirationDate:yyyy-MM-dd})."
                            + Environment.NewLine + "Calculate price of subscription or talk to sales. " + Environment.NewLine + Environment.NewLine +
                            "- Talk to sales: sales@vendor.example" + Environment.NewLine +
                            "- Visit our website and buy a license: https://vendor.example/pricing" + Environment.NewLine +
                            "- Get support: https://vendor.example/support", null))
                .AddOrReplaceValidationAction(ValidationResultEnum.ValidationResult.UpdateExpired, (key, connectionParemeters) =>
                    {
                        // The expiration date is formatted year-month-day in both the main and the
                        // plain-text variant, just as in the trial-expired message.
                        GeneralMessageBoxesHandling.Show($"Your subscription expired on {key.ExpirationDate:yyyy-MM-dd}."
                            + Environment.NewLine + Environment.NewLine
                            + "<href=mailto:sales@vendor.example>Talk to sales</href> about renewal or paste new license key if you already have it."
                                , "Error",
                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, null, 1, owner,
                            $"Your subscription expired on {key.ExpirationDate:yyyy-MM-dd}."
                            + Environment.NewLine + "Talk to sales about renewal or enter valid license key using Brivitro Desktop if you already have it." + Environment.NewLine + Environment.NewLine +
                            "- Talk to sales: sales@vendor.example" + Environment.NewLine +
                            "- Visit our website and buy a license: https://vendor.example/pricing", null);
                    }).AddOrReplaceValidationAction(ValidationResultEnum.ValidationResult.CurrentLicenseDoesNotAllowForLogin, (key, connectionParemeters) =>
                    GeneralMessageBoxesHandling.Show("Brivitro Desktop does not support Viewer license key."
                                , "Error",
                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, null, 1, owner,
                            "This feature is not supported by Viewer license key."
                            + Environment.NewLine + "Please enter valid Pro license key or higher using Brivitro Desktop."
                            + Environment.NewLine + Environment.NewLine +
                            "- Get support: https://vendor.example/support" + Environment.NewLine +
                            "- Visit our website and buy a license: https://vendor.example/pricing" + Environment.NewLine +
                            "- Talk to sales: sales@vendor.example", null));
        }

        /// <summary>
        /// Returns Continue when the key validates and storing it does not end in a double failure,
        /// and also when the repository change returns false. It returns None when validation fails
        /// or any exception escapes. showMessages only affects the no-remaining-licenses dialog;
        /// validation failures always go through the registered actions.
        /// </summary>
        public LoginActionContinueModeEnum.LoginActionContinueMode UseKey(string keyValue, bool useAlsoLocal = false,
            bool showMessages = true, System.Windows.Forms.Form owner = null)
        {
            try
            {
                var licenseValidation = new LicenseValidation(ProgramVersion.Major, StaticData.IsProjectFile,
                    StaticData.BrivitroConnectionString);
                // Registered before the check, so a failing result shows its dialog during
                // CheckIfIsValid.
                SetDefaultMessageBoxValidationMessages(licenseValidation, owner);
                // Parsing happens inside the try, so a malformed key that throws is reported
                // through the outer catch rather than escaping.
                LicenseKey key = new LicenseKey(keyValue);
                if (licenseValidation.CheckIfIsValid(key, null, false) == ValidationResultEnum.ValidationResult.Success)
                {
                    // Separate slots for the local and the repository failure, so the decision
                    // below can tell whether both targets failed.
                    Exception error1 = null, error2 = null;
                    // In project-file mode the local write always happens; otherwise it happens
                    // only when useAlsoLocal is set.
                    if (useAlsoLocal || StaticData.IsProjectFile)
                    {
                        try
                        {
                            ChangeLocalLicense(key);
                        }
                        catch (Exception ex)
                        {
                            error1 = ex;
                        }
                    }
                    // The repository is touched only outside project-file mode; in project-file
                    // mode the local store is the sole target.
                    if (!StaticData.IsProjectFile)
                    {
                        try
                        {
                            if (!ChangeRepositoryLicense(CurrentLicenseKey, key, showMessages, true, owner))
                            {
                                // This early return skips updating CurrentLicenseKey and recording
                                // trial use, yet still reports Continue.
                                return LoginActionContinueModeEnum.LoginActionContinueMode.Continue;
                            }
                        }
                        catch (Exception ex)
                        {
                            error2 = ex;
                        }
                    }
                    // Only a double failure is rethrown, and as the local error. When just one
                    // target is attempted, the other slot stays null, so that failure is swallowed
                    // and the key is still adopted. A rethrown error lands in the outer catch and
                    // yields None.
                    if (error1 != null && error2 != null)
                        throw error1;

                    // Set only after storage, so a validation failure or a double failure leaves
                    // the previous key in place.
                    CurrentLicenseKey = key;
                    // For trial types, the recorded end is the purchase date plus the type's
                    // duration in days; a 14-day trial bought on day D records D plus 14.
                    if (LicenseTypeEnum.IsTrial(key.Type))
                    {
                        int duration = LicenseTypeEnum.GetTimeDuration(key.Type);
                        LastConnectionInfo.SetTrialUsed(key.PurchaseDate.AddDays(duration));
                    }
                    return LoginActionContinueModeEnum.LoginActionContinueMode.Continue;
                }
                return LoginActionContinueModeEnum.LoginActionContinueMode.None;
            }
            catch (Exception ex)
            {
                // Every exception from validation, parsing or storage ends here, is reported under
                // one caption, and yields None.
                GeneralExceptionHandling.Handle(ex, "Unable to set key", owner);
                return LoginActionContinueModeEnum.LoginActionContinueMode.None;
            }
        }

        /// <summary>
        /// Stores only the key's Code string; the parsed fields are rebuilt from it whenever a
        /// LicenseKey is constructed again.
        /// </summary>
        public static void ChangeLocalLicense(LicenseKey licenseKey)
        {
            LastConnectionInfo.SetFileProjectLicenseKey(licenseKey.Code);
        }

        /// <summary>
        /// Works on the login and database from LastConnectionInfo.LOGIN_INFO and the last valid
        /// connection string. It returns the library's answer unchanged, so false from
        /// LicenseHelper passes straight back to UseKey.
        /// </summary>
        public static bool ChangeRepositoryLicense(LicenseKey actualLicenseKey, LicenseKey licenseKey, bool showMessages, bool doNotCheckRemainingLicenses, System.Windows.Forms.Form owner = null)
        {
            LoginHelper.GetLicenseKey(false, LastConnectionInfo.LOGIN_INFO.BrivitroRealLogin);
            // When the check reports no license for this login, a Lite entry is inserted first, so
            // the change below always runs against an existing entry.
            if (!LicenseHelper.CheckIfUserHasLicense(StaticData.BrivitroLastValidConnectionString, LastConnectionInfo.LOGIN_INFO.BrivitroRealLogin, LastConnectionInfo.LOGIN_INFO.BrivitroDatabase))
            {
                DatabaseHelper.InsertLiteLicense(StaticData.BrivitroLastValidConnectionString, 
                    LastConnectionInfo.LOGIN_INFO.BrivitroDatabase, 
                    LastConnectionInfo.LOGIN_INFO.BrivitroRealLogin, owner);
            }
            // The callback receives the key's maximum user count and is the only place this method
            // shows a dialog; doNotCheckRemainingLicenses is passed through unchanged, and UseKey
            // always passes true.
            return LicenseHelper.ChangeRepositoryLicense(StaticData.BrivitroLastValidConnectionString,
                LastConnectionInfo.LOGIN_INFO.BrivitroDatabase, 
                LastConnectionInfo.LOGIN_INFO.BrivitroRealLogin, 
                actualLicenseKey, licenseKey, licenseMaxUsers =>
            {
                // With showMessages false the callback does nothing, so a full license pool gives
                // no feedback here beyond the returned result.
                if (showMessages)
                {
                    GeneralMessageBoxesHandling.Show(($"This key is valid for {licenseMaxUsers} users and all licenses are in use."
                        + Environment.NewLine + "You can move the license to another user with Administration Console.").ToString()
                    , "No remaining licenses", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand,
                    null, 1, owner, null, null);
                }
            }, doNotCheckRemainingLicenses);
        }

        /// <summary>
        /// Returns whichever of the given key and the stored project-file key is stronger.
        /// isCurrentKeyLocal tells the caller whether the winner should be treated as local.
        /// </summary>
        public static LicenseKey GetStrongestKey(LicenseKey licenseKey, out bool isCurrentKeyLocal)
        {
            // Rebuilt from the stored project-file code on each call, so an empty or unparsable
            // stored value still produces a LicenseKey to compare.
            LicenseKey localKey = new LicenseKey(LastConnectionInfo.LOGIN_INFO.ProjectFileLicenseKey);

            LicenseKey foundKey = licenseKey;
            // Starts from the current mode: in project-file mode the given key already counts as
            // local, even when it wins the comparison.
            isCurrentKeyLocal = StaticData.IsProjectFile;
            // Strength is judged against the program's major version and the maximum date that
            // LicenseHelper reads for the current connection; when the local key is not stronger,
            // including on a tie, the given key is kept.
            if (localKey.IsStrongerThan(foundKey, ProgramVersion.Major,
                LicenseHelper.GetActualMaxDate(StaticData.BrivitroConnectionString, StaticData.IsProjectFile)))
            {
                foundKey = localKey;
                isCurrentKeyLocal = true;
            }
            return foundKey;
        }
    }
}
