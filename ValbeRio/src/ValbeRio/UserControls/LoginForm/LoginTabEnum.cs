/*
 * Defines the login tabs and converts each one to a lowercase snake_case string and back, so a tab
 * can be named by plain text and turned into a value again. Both methods use the same string for
 * each tab, and Undefined is the fallback in both directions.
 */
namespace ValbeRio.UserControls.LoginForm
{
    public class LoginTabEnum
    {
        /// <summary>
        /// Undefined comes first, so it is the value 0 and the default of an unset LoginTab; the
        /// EnterKey variants at the end each lead to FileOrServer in LoginTabManager's table.
        /// </summary>
        public enum LoginTab { 
            Undefined, 
            EnterKey,
            FileOrServer, 
            Recent,
            NewFileOrServer,
            ExistingFileOrServer, 
            NewOrExistingFile,
            NewOrExistingServer,
            NewFile,
            NewServer,
            ExistingServer,
            /// <summary>
            /// CreateServer and OpenServer are reached only as targets of commands in
            /// LoginTabManager and have no string form in either method below.
            /// </summary>
            CreateServer,
            OpenServer,
            EnterKeyInsufficientLicenseLevel,
            EnterKeySubscriptionExpired,
            EnterKeyTrialEnded,
            EnterKeyVersionNotSupported,
            EnterKeyInsufficientLicenseKey,
            EnterKeyNoKey,
            EnterKeyIncorrectLicenseKey
        };

        /// <summary>
        /// Matching is exact and case-sensitive, so "Enter_Key" or " enter_key" is not recognised;
        /// a null string matches no case and also lands in default, so nothing throws.
        /// </summary>
        public static LoginTab StringToEnum(string value)
        {
            switch (value)
            {
                case "enter_key":
                    return LoginTab.EnterKey;
                case "file_or_server":
                    return LoginTab.FileOrServer;
                case "recent":
                    return LoginTab.Recent;
                case "new_file_or_server":
                    return LoginTab.NewFileOrServer;
                case "existing_file_or_server":
                    return LoginTab.ExistingFileOrServer;
                case "new_or_existing_file":
                    return LoginTab.NewOrExistingFile;
                case "new_or_existing_server":
                    return LoginTab.NewOrExistingServer;
                case "new_file":
                    return LoginTab.NewFile;
                case "new_server":
                    return LoginTab.NewServer;
                case "existing_server":
                    return LoginTab.ExistingServer;
                case "enter_key_insufficient_license_level":
                    return LoginTab.EnterKeyInsufficientLicenseLevel;
                case "enter_key_subscription_expired":
                    return LoginTab.EnterKeySubscriptionExpired;
                case "enter_key_trial_ended":
                    return LoginTab.EnterKeyTrialEnded;
                case "enter_key_version_not_supported":
                    return LoginTab.EnterKeyVersionNotSupported;
                case "enter_key_insufficient_license_key":
                    return LoginTab.EnterKeyInsufficientLicenseKey;
                case "enter_key_no_key":
                    return LoginTab.EnterKeyNoKey;
                case "enter_key_incorrect_license_key":
                    return LoginTab.EnterKeyIncorrectLicenseKey;
                // Every unmatched input, including "create_server" or "open_server", gives
                // Undefined, so a caller can detect bad text by comparing the result with
                // Undefined.
                default:
                    return LoginTab.Undefined;
            }
        }

        /// <summary>
        /// Inverse of StringToEnum: for every tab that has a string, StringToEnum(EnumToString(t))
        /// gives t back, e.g. NewServer to "new_server" and back to NewServer.
        /// </summary>
        public static string EnumToString(LoginTab value)
        {
            switch (value)
            {
                case LoginTab.EnterKey:
                    return "enter_key";
                case LoginTab.FileOrServer:
                    return "file_or_server";
                case LoginTab.Recent:
                    return "recent";
                case LoginTab.NewFileOrServer:
                    return "new_file_or_server";
                case LoginTab.ExistingFileOrServer:
                    return "existing_file_or_server";
                case LoginTab.NewOrExistingFile:
                    return "new_or_existing_file";
                case LoginTab.NewOrExistingServer:
                    return "new_or_existing_server";
                case LoginTab.NewFile:
                    return "new_file";
                case LoginTab.NewServer:
                    return "new_server";
                case LoginTab.ExistingServer:
                    return "existing_server";
                case LoginTab.EnterKeyInsufficientLicenseLevel:
                    return "enter_key_insufficient_license_level";
                case LoginTab.EnterKeySubscriptionExpired:
                    return "enter_key_subscription_expired";
                case LoginTab.EnterKeyTrialEnded:
                    return "enter_key_trial_ended";
                case LoginTab.EnterKeyVersionNotSupported:
                    return "enter_key_version_not_supported";
                case LoginTab.EnterKeyInsufficientLicenseKey:
                    return "enter_key_insufficient_license_key";
                case LoginTab.EnterKeyNoKey:
                    return "enter_key_no_key";
                case LoginTab.EnterKeyIncorrectLicenseKey:
                    return "enter_key_incorrect_license_key";
                // Undefined, CreateServer, OpenServer and any integer cast outside the enum all
                // return an empty string, which StringToEnum in turn maps to Undefined.
                case LoginTab.Undefined:
                default:
                    return string.Empty;
            }
        }
    }
}
