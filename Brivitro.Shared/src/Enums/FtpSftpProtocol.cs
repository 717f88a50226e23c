/*
 * Maps the FTP and SFTP protocol choices between enum values and their upper-case string codes,
 * with a separate display mapping that falls back to the enum's own name.
 */
namespace Brivitro.Shared.Enums
{
    public class FtpSftpProtocol
    {
        public enum FtpSftpProtocolEnum
        {
            FTP,
            SFTP
        }

        /// <summary>
        /// Returns null for any value outside the two named members, such as a cast integer 5.
        /// </summary>
        public static string TypeToString(FtpSftpProtocolEnum protocol)
        {
            switch (protocol)
            {
                case (FtpSftpProtocolEnum.FTP):
                    return "FTP";
                case (FtpSftpProtocolEnum.SFTP):
                    return "SFTP";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Unlike TypeToString, an unlisted value falls back to its ToString result, so a cast
        /// integer 5 displays as "5" rather than null.
        /// </summary>
        public static string TypeToStringForDisplay(FtpSftpProtocolEnum protocol)
        {
            switch (protocol)
            {
                case (FtpSftpProtocolEnum.FTP):
                    return "FTP";
                case (FtpSftpProtocolEnum.SFTP):
                    return "SFTP";
                default:
                    return protocol.ToString();
            }
        }

        /// <summary>
        /// Matching is exact and case-sensitive, so "ftp", null or any unknown text all resolve to
        /// SFTP.
        /// </summary>
        public static FtpSftpProtocolEnum StringToType(string protocol)
        {
            switch (protocol)
            {
                case ("FTP"):
                    return FtpSftpProtocolEnum.FTP;
                case ("SFTP"):
                    return FtpSftpProtocolEnum.SFTP;
                default:
                    return FtpSftpProtocolEnum.SFTP;
            }
        }
    }
}
