/*
 * Resolves an object type string through ObjectTypeHandler and returns its enum value only when
 * that type's support entry has workflows enabled, otherwise throwing BrivitroArgumentException.
 */
using Brivitro.Application.Common.Exceptions;
using Brivitro.Application.Common.ObjectTypesSupport;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Features.Workflows.Services;

public static class WorkflowObjectTypeValidator
{
    public static SharedObjectTypeEnum.ObjectType GetValidObjectType(string objectType)
    {
        var objectTypeSupport = ObjectTypeHandler.GetByStringObjectType(objectType, true);

        if (!objectTypeSupport.HasWorkflow)
            throw new BrivitroArgumentException(
                $"The object type '{objectType}' does not support the workflow functionality.");

        return objectTypeSupport.ObjectType;
    }
}
