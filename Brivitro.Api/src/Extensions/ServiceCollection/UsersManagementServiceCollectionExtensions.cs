/*
 * Registers the role, user, group and user-group services that make up user management. Each area
 * is split into query, read, validation and write interfaces. Every interface here is registered
 * exactly once, so resolving a single instance is never ambiguous. All are scoped, so services
 * that depend on one another share one instance within a request. The container resolves
 * dependencies at request time, so the order of the lines does not matter.
 */
using Brivitro.Application.Features.Permissions.Interfaces;
using Brivitro.Repository.Services.Features.Permissions.Groups.DTO;
using Brivitro.Repository.Services.Features.Permissions.Groups.Interfaces;
using Brivitro.Repository.Services.Features.Permissions.Groups.Interfaces.Queries;
using Brivitro.Repository.Services.Features.Permissions.Groups.Services;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using Brivitro.Repository.Services.Features.Permissions.RoleActions.Interfaces;
using Brivitro.Repository.Services.Features.Permissions.RoleActions.Interfaces.Queries;
using Brivitro.Repository.Services.Features.Permissions.Roles.Interfaces.Queries;
using Brivitro.Repository.Services.Features.Permissions.UserGroups.Interfaces;
using Brivitro.Repository.Services.Features.Permissions.UserGroups.Interfaces.Queries;
using Brivitro.Repository.Services.Features.Permissions.Users.Interfaces;
using Brivitro.Repository.Services.Features.Permissions.Users.Interfaces.Queries;
using Brivitro.Repository.Services.Features.Permissions.Users.Interfaces.Validation;
using Brivitro.Repository.Services.SqlServer.Features.Permissions.Groups.Services;
using Brivitro.Repository.Services.SqlServer.Features.Permissions.Groups.Services.Queries;
using Brivitro.Repository.Services.SqlServer.Features.Permissions.RoleActions.Services;
using Brivitro.Repository.Services.SqlServer.Features.Permissions.Roles.Services;
using Brivitro.Repository.Services.SqlServer.Features.Permissions.Roles.Services.Queries;
using Brivitro.Repository.Services.SqlServer.Features.Permissions.UserGroups.Services;
using Brivitro.Repository.Services.SqlServer.Features.Permissions.UserGroups.Services.Queries;
using Brivitro.Repository.Services.SqlServer.Features.Permissions.Users.Interfaces;
using Brivitro.Repository.Services.SqlServer.Features.Permissions.Users.Services;
using Brivitro.Repository.Services.SqlServer.Features.Permissions.Users.Services.Queries;
using Brivitro.Repository.Services.SqlServer.Features.Permissions.Users.Services.Validation;
using Brivitro.Repository.Services.SqlServer.Services;
using Microsoft.Extensions.DependencyInjection;

namespace Brivitro.Api.Extensions.ServiceCollection
{
    public static class UsersManagementServiceCollectionExtensions
    {
        public static void AddUsersManagement(this IServiceCollection services)
        {
            // Roles and role actions get only read and query services here, with no write or
            // validation registrations.
            services.AddScoped<IRolesReadService, RolesReadService>();
            services.AddScoped<IRolesQueryService, RolesQueryService>();
            services.AddScoped<IAdminUsersQueryService, AdminUsersQueryService>();
            services.AddScoped<IRoleActionsQueryService, RoleActionsQueryService>();
            services.AddScoped<IRoleActionsReadService, RoleActionsReadService>();

            // Group and user-group services start here and continue after the user services below.
            // Validation, query and write services are kept as separate interfaces, so each can be
            // replaced on its own.
            services.AddScoped<IGroupsQueryService, GroupsQueryService>();
            services.AddScoped<IGroupsValidationService, GroupValidationService>();
            services.AddScoped<IUserGroupsQueryService, UserGroupsQueryService>();
            services.AddScoped<IUserGroupWriteValidationService, UserGroupWriteValidationService>();
            // Users get separate validation interfaces for general checks, last-admin checks,
            // updates and creation. Each one must be registered, or any service that injects it
            // fails to resolve.
            services.AddScoped<IUserValidationService, UserValidationService>();
            services.AddScoped<IUsersGroupWriteService, UserGroupWriteService>();
            services.AddScoped<IUserLastAdminValidationService, UserLastAdminValidationService>();
            services.AddScoped<IUsersDeleteService, UsersDeleteService>();
            services.AddScoped<IUserUpdateValidationService, UserUpdateValidationService>();
            services.AddScoped<IUserCreateValidationService, UserCreateValidationService>();
            services.AddScoped<IUsersQueryService, UsersQueryService>();
            services.AddScoped<IUsersUpdateService, UsersUpdateService>();
            services.AddScoped<IUsersCreateService, UsersCreateService>();
            // Separate write, create, update and delete services are registered alongside the
            // aggregate IUsersService. Every one of them must stay registered for any consumer
            // that injects it.
            services.AddScoped<IUsersWriteService, UsersWriteService>();
            services.AddScoped<IUsersService, UsersService>();

            services.AddScoped<IGroupValidationQueryService, GroupValidationQueriesService>();
            services.AddScoped<IGroupsReadService, GroupsReadService>();
            services.AddScoped<IGroupCommandsValidationService, GroupCommandsValidationService>();
            // The generic write interface is closed over the group DTOs. Only a request for
            // exactly IManagementObjectWriteService<GroupCreateDTO, GroupUpdateDTO> resolves
            // GroupsWriteService. Any other pair of type arguments needs its own closed
            // registration.
            services.AddScoped<IManagementObjectWriteService<GroupCreateDTO, GroupUpdateDTO>, GroupsWriteService>();

        }
    }
}
