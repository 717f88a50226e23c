/*
 * Email server settings as a record, with an Empty instance and checks for completeness and
 * emptiness.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text;

namespace Brivitro.Repository.Services.Features.Configuration.DTO.Email {
    public record EmailSettingsDTO(
        [property: EmailAddress] string EmailFrom,
        string Host,
        int? Port,
        string Username,
        string Password,
        bool EncryptConnection) {
        /// <summary>
        /// Port is 0 rather than null here, yet Empty still counts as incomplete because of its
        /// empty strings.
        /// </summary>
        public static EmailSettingsDTO Empty { get; } = new(
            string.Empty,
            string.Empty,
            0,
            string.Empty,
            string.Empty,
            false);

        /// <summary>
        /// Incomplete when any of the four strings is null or empty or Port is null; a Port of 0
        /// passes this check.
        /// </summary>
        public bool IsConfigurationIncomplete() => new[] { EmailFrom, Host, Username, Password }.Any(string.IsNullOrEmpty) || Port is null;

        /// <summary>
        /// Uses record value equality, so all six members are compared with Empty.
        /// </summary>
        public bool IsNotEmpty() => this != Empty;

        /// <summary>
        /// Builds the usual record form such as "EmailSettingsDTO { EmailFrom = ... }" through
        /// PrintMembers, adding a space before the closing brace only when members were written.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("EmailSettingsDTO");
            builder.Append(" { ");
            if (PrintMembers(builder))
                builder.Append(' ');
            builder.Append('}');
            return builder.ToString();
        }
    }
}
