/*
 * Converts certificate icon kinds to upper-case stored strings and back, and gives Unknown when
 * the text is not recognised.
 */
namespace Brivitro.Shared.Enums
{
    public class CertificateIconTypeEnum
    {
        public enum CertificateIconType
        {
            Unknown,
            Approved,
            BookCert,
            FileCert,
            Cert
        }

        /// <summary>
        /// These are instance methods, unlike the static converters in the other enum classes, so
        /// callers need an instance of CertificateIconTypeEnum.
        /// </summary>
        public string TypeToString(CertificateIconType type)
        {
            switch (type)
            {
                case CertificateIconType.Unknown:
                    return "UNKNOWN";
                case CertificateIconType.Approved:
                    return "APPROVED";
                case CertificateIconType.BookCert:
                    return "BOOK_CERT";
                case CertificateIconType.FileCert:
                    return "FILE_CERT";
                case CertificateIconType.Cert:
                    return "CERT";
                default:
                    return "";
            }
        }

        /// <summary>
        /// No case for "UNKNOWN" is needed because it reaches the default along with null and any
        /// other text and gives Unknown. Every string TypeToString returns for a defined member
        /// therefore parses back to that member.
        /// </summary>
        public CertificateIconType StringToType(string type)
        {
            switch (type)
            {
                case "APPROVED":
                    return CertificateIconType.Approved;
                case "BOOK_CERT":
                    return CertificateIconType.BookCert;
                case "FILE_CERT":
                    return CertificateIconType.FileCert;
                case "CERT":
                    return CertificateIconType.Cert;
                default:
                    return CertificateIconType.Unknown;
            }
        }
    }
}
