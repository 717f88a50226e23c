namespace Brivitro.DataSources.DbConnection.Configuration
{
    using System.IO;

    /// <summary>
    /// <para>Configuration of Brivitro.DataSources.DbConnection library.</para>
    /// </summary>
    internal static class Configuration
    {
        /// <summary>
        /// Path with SQL files relative to entry program by default "SqlFiles".
        /// </summary>
        public static string SqlFilesPath { get; private set; }

        /// <summary>
        /// Fixed default; the setter is private, so it never changes at run time.
        /// </summary>
        static Configuration()
        {
            SqlFilesPath = "SqlFiles";
        }
    }
}
