/*
 * Hands out the custom-fields service that fits one object type.
 */
using Brivitro.Repository.Services.Features.CustomFields.Interfaces;
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.Features.CustomFields.Interfaces;

/// <summary>
/// Implemented by ObjectCustomFieldsServiceFactory (Brivitro.Repository.Services.SqlServer).
/// </summary>
public interface IObjectCustomFieldsServiceFactory
{
    /// <summary>
    /// The object type alone picks the instance; no object id is passed.
    /// </summary>
    IObjectCustomFields GetInstance(SharedObjectTypeEnum.ObjectType objectType);
}
