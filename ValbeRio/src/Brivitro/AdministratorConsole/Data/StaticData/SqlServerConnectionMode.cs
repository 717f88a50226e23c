/*
 * Fills a DevExpress LookUpEdit with the three SQL Server connection modes. It builds a two-column
 * DataTable, one row per mode, and binds that table as the editor's data source. The rows go in a
 * fixed order, and that order is the one the drop-down shows.
 */
using System.Data;
using DevExpress.XtraEditors;

namespace Brivitro.AdministratorConsole.Data.StaticData
{
    public static class SqlServerConnectionMode
    {
        public static void SetSqlServerConnectionMode(LookUpEdit sqlServerConnectionModeLookUpEdit)
        {
            DataTable connectionMode = new DataTable();
            // The id column holds each mode's TypeToString form and the name column its
            // TypeToStringForDisplay text, so each row pairs a stored string with the text shown
            // to the user.
            connectionMode.Columns.Add("id", typeof(string));
            connectionMode.Columns.Add("name", typeof(string));

            connectionMode.Rows.Add(Enums.SqlServerConnectionModeEnum.TypeToString(Enums.SqlServerConnectionModeEnum.SqlServerConnectionMode.ForceEncryptionRequireTrustedCertificate),
                Enums.SqlServerConnectionModeEnum.TypeToStringForDisplay(Enums.SqlServerConnectionModeEnum.SqlServerConnectionMode.ForceEncryptionRequireTrustedCertificate));
            connectionMode.Rows.Add(Enums.SqlServerConnectionModeEnum.TypeToString(Enums.SqlServerConnectionModeEnum.SqlServerConnectionMode.ForceEncryptionTrustServerCertificate),
                Enums.SqlServerConnectionModeEnum.TypeToStringForDisplay(Enums.SqlServerConnectionModeEnum.SqlServerConnectionMode.ForceEncryptionTrustServerCertificate));
            connectionMode.Rows.Add(Enums.SqlServerConnectionModeEnum.TypeToString(Enums.SqlServerConnectionModeEnum.SqlServerConnectionMode.EncryptConnectionIfPossible),
                Enums.SqlServerConnectionModeEnum.TypeToStringForDisplay(Enums.SqlServerConnectionModeEnum.SqlServerConnectionMode.EncryptConnectionIfPossible));

            sqlServerConnectionModeLookUpEdit.Properties.DataSource = connectionMode;
            // Setting DropDownRows to the row count, which is 3 here, lets the drop-down show
            // every mode without scrolling.
            sqlServerConnectionModeLookUpEdit.Properties.DropDownRows = connectionMode.Rows.Count;
        }
    }
}
