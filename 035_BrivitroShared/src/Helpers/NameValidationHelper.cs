namespace Brivitro.Shared.Helpers
{
    /// <summary>
    /// Checks a new object name (a glossary term title, for example) before it is written: it must
    /// not be blank, must not start or end with spaces and may be at most MaxNameLength characters.
    /// </summary>
    public static class NameValidationHelper
    {
        public const int MaxNameLength = 80;

        public static NameValidationResult ValidateNewName(string name, string objectTypeName)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                return NameValidationResult.Invalid($"The {objectTypeName} name cannot be empty.");
            }

            if (name.Trim().Length != name.Length)
            {
                return NameValidationResult.Invalid($"The {objectTypeName} name cannot start or end with spaces.");
            }

            if (name.Length > MaxNameLength)
            {
                return NameValidationResult.Invalid($"The {objectTypeName} name cannot be longer than {MaxNameLength} characters.");
            }

            return new NameValidationResult { IsValid = true };
        }
    }

    public class NameValidationResult
    {
        public bool IsValid { get; set; }

        /// <summary>
        /// Why the name was refused; null when it is valid.
        /// </summary>
        public string Message { get; set; }

        internal static NameValidationResult Invalid(string message) => new NameValidationResult { IsValid = false, Message = message };
    }
}
