/*
 * Throws ObjectNotFoundException for a null object and otherwise does nothing.
 */
using Brivitro.Application.Common.Exceptions;

namespace Brivitro.Repository.Services.Tools;

public static class CheckingObjects
{
    public static void CheckIfExists(object objectValue)
    {
        if (objectValue == null)
        {
            throw new ObjectNotFoundException();
        }
    }
}
