namespace Brivitro.Helpers
{
    /// <summary>
    /// These fields are read-only, so their values are fixed when the class is first loaded.
    /// </summary>
    public static class Links
    {
        public static readonly string Brivitro = "http://product.example";
        public static readonly string CalvoVel = "http://vendor.example/english.html";
        public static readonly string CrashReports = "https://product.example/crashreports/crashes/report";
    }
}
