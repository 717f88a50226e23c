/*
 * Rejects negative IDs with a BadRequestException naming the value; zero and positive IDs pass.
 */
using Brivitro.Repository.Services.Exceptions;

namespace Brivitro.Repository.Services.Tools;

public class CheckingParameters
{
    public static void CheckIfNonNegativeId(int value)
    {
        if (value < 0)
        {
            throw new BadRequestException($"Provided object ID ({value}) is invalid.");
        }
    }
}
