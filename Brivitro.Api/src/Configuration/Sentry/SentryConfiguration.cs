using Microsoft.Extensions.Configuration;

namespace Brivitro.Api.Configuration.Sentry
{
    /// <summary>
    /// The part of the "Sentry" section that the API itself reads: errors are reported and requests traced only when
    /// a DSN is set (an empty section leaves Sentry off).
    /// </summary>
    public class SentryConfiguration
    {
        public string Dsn { get; set; }
        public string Environment { get; set; }

        public bool IsValid => !string.IsNullOrWhiteSpace(Dsn);

        public static SentryConfiguration FromConfiguration(IConfiguration configuration)
        {
            return configuration.GetSection("Sentry").Get<SentryConfiguration>() ?? new SentryConfiguration();
        }
    }
}
