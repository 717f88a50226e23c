/*
 * Sends one request per handler family through IMediator and checks the result: success values,
 * validation error codes and permission refusals. Each request comes from a service provider built
 * for a given user id. Because xUnit creates a new instance per test, the constructor rewrites the
 * permission cache before every test: user 1 holds admin and web access, and user 2 holds web
 * access only. Send opens a fresh scope for each request, so scoped services are never shared
 * between calls.
 */
using Brivitro.Application.Features.Bookmarks.Queries.GetBookmarkExists;
using Brivitro.Application.Features.CustomFields.Commands.AddCustomField;
using Brivitro.Application.Features.DataQuality.Rules.Queries.GetDataQualityFieldName;
using Brivitro.Application.Features.DataWarehouse.Queries.GetRefreshWarehouseIntervalInSeconds;
using Brivitro.Application.Features.Workflows.Commands.AddWorkflow;
using Brivitro.Application.Features.Workflows.Models.DTO;
using Brivitro.Persistence.Features.CustomFields.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;
using MediatR;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Brivitro.Application.Tests;

/// <summary>
/// One request of each handler family sent through MediatR's pipeline (validation, permission, logging, handler).
/// </summary>
public class MediatorJobsTests : IClassFixture<RepositoryDatabaseFixture>
{
    /// <summary>
    /// User ids that are written into the permission cache and passed to ApplicationServices.For as
    /// the current user.
    /// </summary>
    private const int Admin = 1, Reader = 2;
    private readonly RepositoryDatabaseFixture database;

    public MediatorJobsTests(RepositoryDatabaseFixture database)
    {
        this.database = database;
        using var context = database.NewContext();
        // The table is emptied first so that the two rows inserted next are the only ones,
        // whatever earlier tests left in the shared database.
        context.Database.ExecuteSqlRaw("DELETE FROM dbo.cache_permissions_repository_full");
        // The permission cache rows of the two users: the first holds the admin role, the second web access only.
        context.Database.ExecuteSqlRaw(
            "INSERT INTO dbo.cache_permissions_repository_full (object_id, user_id, web_access, admin) VALUES (0, {0}, 1, 1), (0, {1}, 1, 0)",
            Admin, Reader);
    }

    private static async Task<TResponse> Send<TResponse>(ServiceProvider services, IRequest<TResponse> request)
    {
        using var scope = services.CreateScope();
        return await scope.ServiceProvider.GetRequiredService<IMediator>().Send(request);
    }

    [Fact]
    public async Task A_query_handler_returns_the_current_users_bookmark()
    {
        using (var context = database.NewContext())
        {
            // The bookmark belongs to Reader and to object TABLE 7, so of the three queries below
            // only the first matches on type, object and user.
            context.Bookmarks.Add(new Bookmarks { ObjectType = "TABLE", ObjectId = 7, UserId = Reader, CreationDate = DateTime.UtcNow });
            await context.SaveChangesAsync();
        }

        using var reader = ApplicationServices.For(database, Reader);
        using var admin = ApplicationServices.For(database, Admin);

        var own = await Send(reader, new GetBookmarkExistsQuery("TABLE", 7));
        var otherObject = await Send(reader, new GetBookmarkExistsQuery("TABLE", 8));
        // The admin asks about the same object, but the lookup is made for the current user, so
        // the bookmark is not found.
        var otherUser = await Send(admin, new GetBookmarkExistsQuery("TABLE", 7));

        Assert.True(own.IsSuccess);
        Assert.True(own.Value.Exists);
        Assert.False(otherObject.Value.Exists);
        Assert.False(otherUser.Value.Exists);
    }

    [Fact]
    public async Task Validators_refuse_an_empty_name_or_an_unknown_object_type_before_the_handler_runs()
    {
        using var admin = ApplicationServices.For(database, Admin);

        // An empty name fails NotEmptyValidator, and the check that no workflow row exists shows
        // that the handler never ran.
        var workflow = await Send(admin, new AddWorkflowCommand { Name = "", Statuses = new List<StatusDTO>() });
        // An unknown object type is refused with INVALID_OBJECT_TYPE instead of returning Exists
        // as false.
        var bookmark = await Send(admin, new GetBookmarkExistsQuery("NO_SUCH_TYPE", 7));

        Assert.True(workflow.IsFailure);
        Assert.Contains(workflow.Errors, error => error.Code == "NotEmptyValidator");
        using var context = database.NewContext();
        Assert.Empty(context.Workflows);
        Assert.True(bookmark.IsFailure);
        Assert.Contains(bookmark.Errors, error => error.Code == "INVALID_OBJECT_TYPE");
    }

    [Fact]
    public async Task A_custom_field_without_a_title_is_refused_by_validation()
    {
        using var admin = ApplicationServices.For(database, Admin);

        // Only the type TEXT is given, and the null title fails NotEmptyValidator.
        var result = await Send(admin, new AddCustomFieldCommand(new CustomFieldCommandModel(null, null, "TEXT", null, null, null, false, null)));

        Assert.True(result.IsFailure);
        Assert.Contains(result.Errors, error => error.Code == "NotEmptyValidator");
    }

    [Fact]
    public async Task The_permission_authorizer_refuses_a_user_without_the_role()
    {
        using var reader = ApplicationServices.For(database, Reader);
        using var admin = ApplicationServices.For(database, Admin);

        // Reader has web access but not admin, so it is refused with HAS_NOT_PERMISSIONS, while
        // the admin gets the interval of 60 seconds.
        var refused = await Send(reader, new GetRefreshWarehouseIntervalInSecondsQuery());
        var allowed = await Send(admin, new GetRefreshWarehouseIntervalInSecondsQuery());

        Assert.True(refused.IsFailure);
        Assert.Contains(refused.Errors, error => error.Code == "HAS_NOT_PERMISSIONS");
        Assert.True(allowed.IsSuccess);
        Assert.Equal(60, allowed.Value);
    }

    [Fact]
    public async Task The_licence_authorizer_refuses_without_a_licence_module()
    {
        // No licence is stored in the repository, so no module is licensed, not even for the admin.
        using var admin = ApplicationServices.For(database, Admin);

        // The request is refused even though user 1 is admin, and the failed result carries no
        // value.
        var result = await Send(admin, new GetDataQualityFieldNameQuery { FieldName = "o.order_id", DatabaseType = "SQLSERVER" });

        Assert.True(result.IsFailure);
        Assert.Contains(result.Errors, error => error.Code == "HAS_NOT_PERMISSIONS");
        Assert.Null(result.Value);
    }
}
