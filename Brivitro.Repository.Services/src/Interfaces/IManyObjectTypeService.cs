/*
 * Declares a setter that changes the object class string a service instance works with.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.Interfaces;

public interface IManyObjectTypeService
{
    void SetObjectClass(string objectClass);
}
