/*
 * Writes one activity-log row for each request that ActivityTrackingHeaderHandler marks as
 * tracked. It reads the object id, object type and section from the X- headers, times the rest of
 * the pipeline, and then inserts the row through an IActivityLogsRepository resolved by
 * CustomRepositoryContext. Requests that are not tracked, or whose user has no session, go through
 * unchanged. The timer must be started before next runs and stopped inside TrackActivity, before
 * the elapsed time is read. Insert failures are only logged, so they never change the response.
 */
using Brivitro.Api.Authorization.Users;
using Brivitro.Api.Services;
using Brivitro.Persistence.Features.ActivityLogs;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.UserContext.Features.RepositoryConnection;
using Brivitro.UserContext.Features.User;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace Brivitro.Api.Middlewares;

public class ActivityLogMiddleware : IMiddleware
{
    private readonly ILogger<ActivityLogMiddleware> logger;
    private readonly IActivityLogTimeHandler activityLogTimeHandler;
    private readonly CustomRepositoryContext customRepositoryContext;

    public ActivityLogMiddleware(
        ILogger<ActivityLogMiddleware> logger,
        IActivityLogTimeHandler activityLogStopWatchService,
        CustomRepositoryContext customRepositoryContext)
    {
        this.logger = logger;
        activityLogTimeHandler = activityLogStopWatchService;
        this.customRepositoryContext = customRepositoryContext;
    }

    public async Task InvokeAsync(HttpContext context, RequestDelegate next)
    {
        // Requests that are not tracked skip the header reads, the user lookup and the timer.
        if (ActivityTrackingHeaderHandler.IsTracked(context.Request) is false)
        {
            await next(context);
            return;
        }

        // These headers are read before the pipeline runs. A header that is absent gives an empty
        // value.
        var objectId = context.Request.Headers["X-Object-Id"];
        var objectType = context.Request.Headers["X-Object-Type"];
        var section = context.Request.Headers["X-Section"];

        var sessionId = UsersStorage
            .GetUser(JWTService.GetIdentifier(context.Request))
            ?.SessionId;
            
        // A request without a session still runs normally. The warning is logged after it
        // finishes, and no row is written.
        if(sessionId is null)
        {
            await next(context);
            logger.LogWarning("Session not found for user.");
            return;
        }
        
        // The timer starts here, so the stored duration covers everything downstream of this
        // middleware.
        activityLogTimeHandler.Start(context.Request);

        await next(context);

        // The path and status are read after next, so Status holds the final response code.
        var eventUrl = context.Request.Path.ToString();
        var status = context.Response.StatusCode;

        // The repository is resolved for this one insert, not kept in the middleware.
        await customRepositoryContext.ExecuteScopedServiceTaskAsync<IActivityLogsRepository>(async service =>
        {
            await TrackActivity(service, objectId, objectType, section, eventUrl, status, sessionId.Value);
        });
    }

    private async Task TrackActivity(
        IActivityLogsRepository activityLogsRepository,
        string objectId,
        string objectType,
        string section,
        string eventUrl,
        int status,
        int sessionId)
    {
        // Stop comes first so that ElapsedMilliseconds below is final.
        activityLogTimeHandler.Stop();

        try
        {
            // A missing or non-numeric X-Object-Id makes int.Parse throw inside this try. The
            // catch logs it, and no row is inserted.
            await activityLogsRepository.InsertAsync(
                new PortalActivityLogs
                {
                    SessionId = sessionId,
                    ObjectId = int.Parse(objectId),
                    ObjectType = objectType,
                    Section = section,
                    EventDate = activityLogTimeHandler.EventDate,
                    EventDuration = activityLogTimeHandler.ElapsedMilliseconds().ToString(),
                    EventUrl = eventUrl,
                    Status = status.ToString()
                });
        }
        catch (Exception ex)
        {
            logger.LogError(ex, "Error while inserting activity log");
        }
    }
}
