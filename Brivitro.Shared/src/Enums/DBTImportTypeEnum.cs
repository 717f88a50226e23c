/*
 * Converts the two import kinds to text: a display label for screens and a short code for other
 * uses.
 */
using System.Linq;

namespace Brivitro.Shared.Enums
{
    public static class DBTImportType
    {
        public static string TypeToStringForDisplay(DBTImportTypeEnum importType)
        {
            // Manual shows as a manifest-file label here but as "Manual" from TypeToString; any
            // undefined numeric value falls through to null.
            switch (importType)
            {
                case DBTImportTypeEnum.Project:
                    return "Project";
                case DBTImportTypeEnum.Manual:
                    return "Import from the manifest file";
                default:
                    break;
            }

            return null;
        }

        public static string TypeToString(DBTImportTypeEnum? importType)
        {
            // Null input, like an undefined value, returns null rather than a default code.
            if (importType.HasValue)
            {
                switch (importType.Value)
                {
                    case DBTImportTypeEnum.Project:
                        return "Project";
                    case DBTImportTypeEnum.Manual:
                        return "Manual";
                    default:
                        break;
                }
            }
            return null;
        }


        public enum DBTImportTypeEnum
        {
            Project = 0,
            Manual = 1,
        }
    }
}
