/*
 * Each theory case builds its own in-memory host whose one endpoint throws the given exception,
 * with UseCustomExceptionHandler in front of it. The test then checks the status code the handler
 * chose. For a 500 it also checks that the body holds the generic message and not the exception's
 * own text.
 */
using System.Net;
using Brivitro.Api.Configuration;
using Brivitro.Api.Configuration.Sentry;
using Brivitro.Application.Common.Exceptions;
using Brivitro.Repository.Exceptions;
using Brivitro.Repository.Services.Exceptions;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Extensions.Hosting;
using Xunit;

namespace Brivitro.Api.Tests;

/// <summary>
/// UseCustomExceptionHandler: the exception a request throws decides the status code; a 500 hides the message.
/// </summary>
public class ExceptionHandlerTests
{
    /// <summary>
    /// Each exception type maps to its own status code, including 499 for a cancelled operation and
    /// 405 for InvalidOperationException. A plain Exception falls through to 500.
    /// </summary>
    public static TheoryData<Exception, int> Cases => new()
    {
        { new ObjectNotFoundException("No such table."), 404 },
        { new UnauthorizedException("Token expired."), 401 },
        { new BadRequestException("Wrong id."), 400 },
        { new AlreadyExistsException("Name taken."), 422 },
        { new ForbiddenException(), 403 },
        { new OperationCanceledException(), 499 },
        { new InvalidOperationException("Not now."), 405 },
        { new Exception("secret detail"), 500 },
    };

    [Theory]
    [MemberData(nameof(Cases))]
    public async Task Exception_IsAnsweredWithItsStatusCode(Exception exception, int expected)
    {
        // A fresh host per case keeps the cases from sharing any pipeline state.
        using var host = await new HostBuilder()
            .ConfigureWebHost(web => web.UseTestServer().Configure(app =>
            {
                // The handler is added before app.Run, so it wraps the throwing delegate; in the
                // other order the exception would not pass through it.
                app.UseCustomExceptionHandler(new SentryConfiguration());
                app.Run(_ => throw exception);
            }))
            .StartAsync();

        var response = await host.GetTestClient().GetAsync("/anything");
        string body = await response.Content.ReadAsStringAsync();

        Assert.Equal(expected, (int)response.StatusCode);
        if (expected == (int)HttpStatusCode.InternalServerError)
        {
            Assert.DoesNotContain("secret detail", body);
            Assert.Contains("An unexpected error occurred.", body);
        }
    }
}
