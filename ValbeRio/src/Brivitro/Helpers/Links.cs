/*
 * Holds the application's fixed web addresses and a helper that hands any of them to the operating
 * system to be opened.
 */
namespace Brivitro.Helpers
{
    public static class Links
    {
        public static readonly string Brivitro = "http://product.example";
        public static readonly string CalvoVel = "http://vendor.example/english.html";
        public static readonly string CrashReports = "https://product.example/crashreports/crashes/report";
        public static readonly string SupportContact = "https://product.example/contact";
        public static readonly string AzureRepoGuide = "https://product.example/docs/repository-in-azure";
        public static readonly string HowToDocumentSQLServerDatabase = "https://product.example/docs/document-sql-server-database";

        /// <summary>
        /// Opens the link in the default browser; false when there is none to open it with.
        /// </summary>
        public static bool OpenLink(string link)
        {
            // Any exception thrown by Process.Start is caught and turned into false, so callers
            // only need to check the returned value and nothing propagates.
            try
            {
                System.Diagnostics.Process.Start(link);
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }
    }
}
