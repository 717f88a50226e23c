/*
 * Registers the following feature. It covers write services that record what a user follows, and
 * attach services for relationships, columns and constraints. It also covers one service per
 * object kind for looking up the users who follow it, plus two factory classes registered under
 * their own type. Every registration is scoped to the request, and AddFollowing must be called at
 * startup before the provider is built.
 */
using Brivitro.Repository.Services.Features.Following.Interfaces;
using Brivitro.Repository.Services.Features.Following.Services;
using Brivitro.Repository.Services.SqlServer.Features.Following.Services;
using Brivitro.Repository.Services.SqlServer.Features.Notifications.Services;
using Brivitro.Repository.Services.SqlServer.Features.Notifications.Services.FollowingUsers;
using FollowingUsersServiceFactory = Brivitro.Repository.Services.SqlServer.Features.Notifications.Services.FollowingUsers.FollowingUsersServiceFactory;
using Microsoft.Extensions.DependencyInjection;


namespace Brivitro.Api.Extensions.ServiceCollection;

public static class FollowingServiceCollectionExtensions
{
    public static void AddFollowing(this IServiceCollection services)
    {
        services.AddScoped<IFollowingWriteService, FollowingWriteService>();
        services.AddScoped<IFollowingService, FollowingService>();
        services.AddScoped<IRelationshipFollowingAttachService, RelationshipFollowingAttachService>();
        services.AddScoped<IFollowingAttachService, FollowingAttachService>();
        services.AddScoped<IColumnFollowingAttachService, ColumnFollowingAttachService>();
        services.AddScoped<IConstraintFollowingAttachService, ConstraintFollowingAttachService>();
        services.AddScoped<FollowingNameableObjectServiceFactory>();
        
        services.AddScoped<IFollowingDatabaseObjectWriteService, FollowingDatabaseObjectWriteService>();
        services.AddScoped<IFollowingColumnWriteService, FollowingColumnWriteService>();
        services.AddScoped<IFollowingConstraintWriteService, FollowingConstraintWriteService>();

        // Each object kind (area, lookup, table, procedure, column, report, entry) has its own
        // interface, so a new kind's class cannot be injected until its registration is added here
        // as well.
        services.AddScoped<IFollowingUsersService, FollowingUsersService>();
        services.AddScoped<IAreaFollowingUsersService, AreaFollowingUsersService>();
        services.AddScoped<ILookupFollowingUsersService, LookupFollowingUsersService>();
        services.AddScoped<ITableFollowingUsersService, TableFollowingUsersService>();
        services.AddScoped<IProcedureFollowingUsersService, ProcedureFollowingUsersService>();
        services.AddScoped<IColumnFollowingUsersService, ColumnFollowingUsersService>();
        services.AddScoped<IReportFollowingUsersService, ReportFollowingUsersService>();
        services.AddScoped<IEntryFollowingUsersService, EntryFollowingUsersService>();
        services.AddScoped<FollowingUsersServiceFactory>();
    }
}
