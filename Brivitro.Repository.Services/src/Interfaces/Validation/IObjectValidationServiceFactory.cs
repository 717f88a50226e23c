/*
 * Declares lookup of an IObjectValidationService either by object class string or by
 * SharedObjectTypeEnum.ObjectType value.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.Interfaces.Validation;

public interface IObjectValidationServiceFactory
{
    IObjectValidationService Get(string objectClass);
    IObjectValidationService Get(SharedObjectTypeEnum.ObjectType objectType);
}
