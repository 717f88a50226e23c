/*
 * Base for report column synchronization objects that trims Name and Title to length limits. It
 * acts only when the instance also implements IReportTruncateDataObject.
 */
using Brivitro.Model.Data.Reports;
using Brivitro.Model.Configuration;

namespace Brivitro.Model.Data.Tables.Columns
{
    public class ReportColumnSynchronizationObject : ColumnSynchronizationObject
    {
        protected void TruncateData(bool isDbVersionWith900BytesNonClusteredIndexLimit = false)
        {
            IReportTruncateDataObject data = this as IReportTruncateDataObject;
            if (data == null)
                return;

            // With the legacy flag, a null title gives the legacy name limit and a non-null title
            // gives 198. Without the flag, the standard limit applies.
            int nameMaxLength = isDbVersionWith900BytesNonClusteredIndexLimit
                ? data.Title == null ? MaximumLengthSettings.COLUMN_NAME_MAX_LENGTH_LEGACY_SQL_SERVER : 198
                : MaximumLengthSettings.COLUMN_NAME_MAX_LENGTH;
            int titleMaxLength = isDbVersionWith900BytesNonClusteredIndexLimit
                ? MaximumLengthSettings.COLUMN_TITLE_MAX_LENGTH_LEGACY_SQL_SERVER
                : MaximumLengthSettings.COLUMN_TITLE_MAX_LENGTH;
            // A limit of zero or less turns trimming off, and a null value is skipped because
            // ?.Length yields null. For example, a 250-character name with a limit of 198 keeps
            // its first 198 characters.
            if (nameMaxLength > 0)
                if (data.Name?.Length > nameMaxLength)
                    data.Name = data.Name.Substring(0, nameMaxLength);
            if (titleMaxLength > 0)
                if (data.Title?.Length > titleMaxLength)
                    data.Title = data.Title.Substring(0, titleMaxLength);
        }
    }
}
