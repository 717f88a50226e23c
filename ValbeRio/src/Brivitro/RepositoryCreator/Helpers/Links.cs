namespace Brivitro.RepositoryCreator.Helpers
{
    /// <summary>
    /// Addresses the Repository Creator uses: the crash-report address shared with the other
    /// programs, the pricing page, and the pages requested when a wizard page is shown.
    /// </summary>
    public static class Links
    {
        public static readonly string CrashReports = Brivitro.Helpers.Links.CrashReports;
        public static readonly string BrivitroPricing = Brivitro.Helpers.Links.Brivitro + "/pricing";
        public static readonly string WelcomePageUrl = Brivitro.Helpers.Links.Brivitro + "/repository-creator/welcome";
        public static readonly string ProgressPageUrl = Brivitro.Helpers.Links.Brivitro + "/repository-creator/progress";
        public static readonly string UserPageUrl = Brivitro.Helpers.Links.Brivitro + "/repository-creator/user";
        public static readonly string CompletionPageUrl = Brivitro.Helpers.Links.Brivitro + "/repository-creator/completion";
    }
}
