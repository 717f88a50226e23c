namespace Brivitro.Helpers
{
    public static class ConnectionStringHelpers
    {
        /// <summary>
        /// A repository connection counts as configured once its (encrypted) connection string holds any text.
        /// </summary>
        public static bool IsConfigured(string connectionString) => !string.IsNullOrWhiteSpace(connectionString);
    }
}
