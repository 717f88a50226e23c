/*
 * Returns the permission service for an object type, given as a string or as the enum.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Features.Permissions.Interfaces;

public interface IObjectPermissionFactory
{
    IObjectPermissionService GetService(string objectType);

    IObjectPermissionService GetService(SharedObjectTypeEnum.ObjectType objectType);
}
