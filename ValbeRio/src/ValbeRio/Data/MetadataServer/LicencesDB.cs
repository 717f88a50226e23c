/*
 * Fetches licence rows for a login through the shared select commands and reads the stored user
 * name from the first row.
 */
using ValbeRio.Classes;
using ValbeRio.Tools;
using System.Data;
using System.Data.Common;

namespace ValbeRio.Data.MetadataServer
{
    class LicencesDB : CommonDBSupport
    {
        public LicencesDB()
            : base()
        { }
        public DataRowView GetDataByLogin(string login)
        {
            // Indexing DefaultView[0] needs at least one row, and the DataView indexer throws on
            // an empty result.
            return commands.Select.Licenses.GetDataByLogin(login, (DbTransaction)null).DefaultView[0];
        }
        public string GetUserNameByLogin(string login)
        {
            // For a project-file session the query is skipped and the caller gets an empty name.
            if (LastConnectionInfo.LOGIN_INFO.IsProjectFile)
                return string.Empty;

            return PrepareValue.ToString(GetDataByLogin(login)["user_name"]);
        }

    }
}
