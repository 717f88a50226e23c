/*
 * Starts the API host. It reads protocol and port from command-line arguments, sets up Serilog
 * logging and JSON settings, enables Sentry, loads the startup class by assembly name and listens
 * on every interface at the chosen URL.
 */
using System.IO;
using System.Reflection;
using Microsoft.AspNetCore;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Serilog;
using Serilog.Events;

namespace Brivitro.Api
{
    /// <summary>
    /// Empty marker class to make it easier to find this assembly.
    /// </summary>
    public class IBrivitroApiMarker
    {
    }


    public class Program
    {
        /// <summary>
        /// Run blocks until the host shuts down.
        /// </summary>
        public static void Main(string[] args)
        {
            CreateWebHostBuilder(args).Build().Run();
        }

        public static IWebHostBuilder CreateWebHostBuilder(string[] args)
        {
            var config = new ConfigurationBuilder()
            .AddCommandLine(args)
            .Build();

            string protocol = config.GetValue("protocol", "https");
            int port = config.GetValue("port", 44345);

            // UseStartup with an assembly name searches that assembly for a startup class by
            // convention, so the class used depends on where StartupBase is defined.
            string assemblyName = typeof(StartupBase).GetTypeInfo().Assembly.FullName;

            return WebHost.CreateDefaultBuilder(args)
                .ConfigureLogging((webHostBuilderContext, logging) =>
                {
                    // Microsoft logs are limited to Error and the exception handler middleware to
                    // Fatal. The file sink rolls daily, keeps 31 files and caps each at 1 GiB
                    // (1024*1024*1024 bytes). Doubled braces in the interpolated string yield
                    // single braces, so its template matches the console one.
                    var loggerConfiguration = new LoggerConfiguration()
                                           .MinimumLevel.Information()
                                           .MinimumLevel.Override("Microsoft.AspNetCore.Diagnostics.ExceptionHandlerMiddleware", LogEventLevel.Fatal)
                                           .MinimumLevel.Override("Microsoft", LogEventLevel.Error)
                                           .Enrich.FromLogContext()
                                           .Enrich.WithThreadId()
                       .WriteTo.File("Logs/log.txt", LogEventLevel.Verbose, outputTemplate: $"{{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz}} | [{{Level:u3}}] | {{SourceContext}} | ThreadId: {{ThreadId}} | RequestId: {{RequestId}} | {{Message:lj}}{{NewLine}}{{Exception}}", fileSizeLimitBytes: 1024 * 1024 * 1024, rollingInterval: RollingInterval.Day, retainedFileCountLimit: 31);

                    // Only in Development is the minimum lowered to Debug and a console sink
                    // added.
                    if (webHostBuilderContext.HostingEnvironment.IsDevelopment())
                    {
                        loggerConfiguration = loggerConfiguration.MinimumLevel.Debug().WriteTo.Console(LogEventLevel.Verbose, outputTemplate: "{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz} | [{Level:u3}] | {SourceContext} | ThreadId: {ThreadId} | RequestId: {RequestId} | {Message:lj}{NewLine}{Exception}");
                    }

                    // Clearing the default providers leaves Serilog as the only log output.
                    logging.ClearProviders()
                    .AddSerilog(loggerConfiguration.CreateLogger());
                })
                .ConfigureAppConfiguration((_, webConfig) =>
                {
                    // Settings are resolved from the executing assembly's folder, not the working
                    // directory; appsettings.json is required (false) and reloaded on change
                    // (true).
                    var basePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                    webConfig.SetBasePath(basePath)
                    .AddJsonFile("appsettings.json", false, true);
                })
                .UseSentry()
                .UseStartup(assemblyName)
                .UseUrls($"{protocol}://*:{port}/");
        }
    }
}
