/*
 * Turns an exception thrown by later middleware into a JSON response whose status code depends on
 * the exception type. It also adds Sentry tracing when the Sentry configuration allows it. The
 * handler runs in its own branch pipeline, built once from app.New(), and reads the thrown
 * exception from the exception handler feature. It picks a status, reports some cases to Sentry,
 * serializes the exception with Newtonsoft and trims it through RemoveInternalDetails before
 * writing it. Sentry reporting is skipped in both paths when the configuration is not valid.
 */
using System;
using System.Threading.Tasks;
using Brivitro.Api.Configuration.Sentry;
using Brivitro.Application.Common.Exceptions;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Exceptions;
using Brivitro.SharedExceptions;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Diagnostics;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Brivitro.Repository;
using Brivitro.Repository.Exceptions;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Microsoft.IdentityModel.Tokens;
using Sentry;

namespace Brivitro.Api.Configuration
{
    public static class IApplicationBuilderExtensions
    {
        /// <summary>
        /// Compared with SqlException.Class in the cancellation case. The message must also contain
        /// the cancel text, so the severity alone does not choose 499.
        /// </summary>
        private const byte SEVERITY_LEVEL_GENERATED_BY_USER = 11;
        /// <summary>
        /// These keys of the serialized exception are removed from every response body, whatever
        /// the status. InnerException is among them, so nested exceptions are never written out.
        /// </summary>
        private static readonly string[] InternalExceptionFields =
        {
            "StackTraceString", "RemoteStackTraceString", "RemoteStackIndex", "ExceptionMethod",
            "Source", "WatsonBuckets", "HelpURL", "InnerException"
        };
        /// <summary>
        /// Register this before the middleware whose exceptions it should handle, because the
        /// exception handler only catches what is thrown after it in the pipeline.
        /// </summary>
        public static IApplicationBuilder UseCustomExceptionHandler(
            this IApplicationBuilder app,
            SentryConfiguration sentryConfiguration)
        {
            // Resolved once from the root provider when the pipeline is built, and shared by every
            // request the handler serves. Only the default case writes to it.
            var logger = app.ApplicationServices.GetService<ILogger<Exception>>();

            // The handler's own 404 is its answer: without AllowStatusCode404Response the middleware rethrows the exception.
            app.UseExceptionHandler(new ExceptionHandlerOptions { AllowStatusCode404Response = true, ExceptionHandler = BuildExceptionHandler(app.New(), configure =>
            {
                configure.Run(
                    async httpContext =>
                    {
                        // The exception handler middleware sets this feature before it invokes the
                        // delegate, so Error holds the exception that was caught.
                        var feature = httpContext.Features.Get<IExceptionHandlerPathFeature>();
                        var exception = feature.Error;
                        var result = string.Empty;

                        // Cases are tried from top to bottom and the first match wins, so a type
                        // that fits two cases gets the earlier status. Only the 400, 405 and 500
                        // outcomes are sent to Sentry, and only the 500 outcome is logged.
                        switch (exception)
                        {
                            case ObjectNotFoundException _:
                            case BrivitroObjectNotFoundException _:
                                httpContext.Response.StatusCode = (int)HttpStatusCode.NotFound;
                                break;
                            case UnauthorizedException _:
                            case UnauthorizedAccessException _:
                            case SecurityTokenException _:
                                httpContext.Response.StatusCode = (int)HttpStatusCode.Unauthorized;
                                break;
                            case BadRequestException _:
                            case BrivitroArgumentException _:
                                httpContext.Response.StatusCode = (int)HttpStatusCode.BadRequest;
                                CaptureErrorSentry(sentryConfiguration, exception, httpContext);
                                break;
                            case BrivitroFormErrorsException _:
                            case BrivitroInvalidValueException _:
                            case AlreadyExistsException _:
                                httpContext.Response.StatusCode = (int)HttpStatusCode.UnprocessableEntity;
                                break;
                            case ForbiddenException _:
                            case BrivitroForbiddenException _:
                                httpContext.Response.StatusCode = (int)HttpStatusCode.Forbidden;
                                break;
                            // TaskCanceledException derives from OperationCanceledException, so
                            // both kinds of cancellation get the non-standard 499 code.
                            case TaskCanceledException _:
                            case OperationCanceledException _:
                                httpContext.Response.StatusCode = 499; // Client Closed Request
                                break;
                            // Any other SqlException derives from neither exception type above and
                            // falls through to the default 500.
                            case SqlException ex when ex.Class == SEVERITY_LEVEL_GENERATED_BY_USER && ex.Message.Contains("Operation cancelled by user"):
                                httpContext.Response.StatusCode = 499; // Client Closed Request
                                break;
                            // Matches every InvalidOperationException not caught by an earlier
                            // case, including derived types such as ObjectDisposedException.
                            case InvalidOperationException _:
                                httpContext.Response.StatusCode = (int)HttpStatusCode.MethodNotAllowed;
                                CaptureErrorSentry(sentryConfiguration, exception, httpContext);
                                break;
                            default:
                                httpContext.Response.StatusCode = (int)HttpStatusCode.InternalServerError;
                                CaptureErrorSentry(sentryConfiguration, exception, httpContext);
                                logger.LogError(exception, "An unhandled exception occurred while processing the request.");
                                break;
                        }

                        httpContext.Response.ContentType = "application/json";
                        // Newtonsoft writes an exception from its ISerializable data, which gives
                        // keys such as ClassName, Message, Data and StackTraceString. For a
                        // SqlException, the values of HelpLink.ProdVer, ProdName and EvtSrc are
                        // then blanked to "" up to the next comma before the parse.
                        result = JsonConvert.SerializeObject(exception);

                        /*
                         * BUG: There is a weird bug in ASP.NET Core. SqlException properties throws JSON exception in some situations.
                         * Following code fixes that issue.
                         * Issue: https://stackoverflow.com/questions/47556615/jsonserializectractresolver-jsondynamiccontract-setting-value-throws-custom-ex
                         * GitHub issue: https://github.com/aspnet/KestrelHttpServer/issues/2147
                         */
                        if (exception is SqlException)
                            result = Regex.Replace(result,
                                @"(?<=""HelpLink.ProdVer"":|""HelpLink.ProdName"":|""HelpLink.EvtSrc"":)(.*?)(?=,)", "\"\"");

                        // The message is hidden only when the switch chose 500, and only the
                        // default case does that. Every other status keeps the exception's own
                        // message in the body.
                        result = RemoveInternalDetails(result,
                            httpContext.Response.StatusCode == (int)HttpStatusCode.InternalServerError);

                        await httpContext.Response.WriteAsync(result);
                    });
            }) });
            return app;
        }

        /// <summary>
        /// Runs the configure callback against the branch builder and builds it into one
        /// RequestDelegate. The branch shares the application's services but none of the main
        /// pipeline's middleware.
        /// </summary>
        private static RequestDelegate BuildExceptionHandler(IApplicationBuilder handlerApp, Action<IApplicationBuilder> configure)
        {
            configure(handlerApp);
            return handlerApp.Build();
        }

        /// <summary>
        /// Returns the pipeline unchanged when the Sentry configuration is not valid.
        /// </summary>
        public static IApplicationBuilder UseSentryTracing(
            this IApplicationBuilder app,
            SentryConfiguration sentryConfiguration)
        {
            if (!sentryConfiguration.IsValid)
                return app;

            // This call binds to Sentry's own parameterless extension, not to this method, because
            // the argument lists differ.
            app.UseSentryTracing();
            return app;
        }

        /// <summary>
        /// For example, a 500 body keeps only ClassName, a fixed Message and HResult, so Data and
        /// every other key is dropped. A 404 body keeps every serialized key except those in
        /// InternalExceptionFields.
        /// </summary>
        private static string RemoveInternalDetails(string serializedException, bool hideMessage)
        {
            var json = JObject.Parse(serializedException);
            foreach (var field in InternalExceptionFields)
                json.Remove(field);

            if (hideMessage)
                json = new JObject
                {
                    ["ClassName"] = json["ClassName"],
                    ["Message"] = "An unexpected error occurred.",
                    ["HResult"] = json["HResult"]
                };

            // Formatting.None writes compact JSON on a single line.
            return json.ToString(Formatting.None);
        }

        /// <summary>
        /// Sets a database_name tag on the Sentry scope before capturing, so the event carries the
        /// database that the request's RepositoryDbContext connects to.
        /// </summary>
        private static void CaptureErrorSentry(SentryConfiguration sentryConfiguration, Exception error,
            HttpContext httpContext)
        {
            if (!sentryConfiguration.IsValid)
                return;

            var db = httpContext.RequestServices.GetService<RepositoryDbContext>();
            // dbName is null when no RepositoryDbContext can be resolved for the request, and the
            // tag then gets an empty string.
            string dbName = db?.Database.GetDbConnection().Database;
            SentrySdk.ConfigureScope(scope =>
            {
                scope.SetTag("database_name", dbName ?? string.Empty);
            });

            SentrySdk.CaptureException(error);
        }
    }
}
