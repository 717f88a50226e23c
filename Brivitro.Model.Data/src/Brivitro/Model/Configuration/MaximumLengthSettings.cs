/*
 * Declares integer length limits as public constants. Column name and title each also have a
 * smaller second value under a legacy SQL Server label.
 */
namespace Brivitro.Model.Configuration
{
    public class MaximumLengthSettings
    {
        public const int COLUMN_NAME_MAX_LENGTH = 500;
        public const int COLUMN_NAME_MAX_LENGTH_LEGACY_SQL_SERVER = 398;
        public const int COLUMN_TITLE_MAX_LENGTH = 250;
        public const int COLUMN_TITLE_MAX_LENGTH_LEGACY_SQL_SERVER = 200;
        public const int COLUMN_DATATYPE_MAX_LENGTH = 250;

        public const int DATA_PROCESS_NAME_MAX_LENGTH = 500;
    }
}
