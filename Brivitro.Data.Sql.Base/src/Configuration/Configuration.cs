/*
 * Exposes SqlFilesPath, set to "SqlFiles" by the static constructor; only this class can reassign
 * it.
 */
namespace Brivitro.Data.Sql.Base.Configuration
{
    static class Configuration
    {
        static Configuration()
        {
            SqlFilesPath = "SqlFiles";
        }

        public static string SqlFilesPath { get; private set; }
    }
}
