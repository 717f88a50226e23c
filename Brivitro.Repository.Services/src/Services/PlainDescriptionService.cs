/*
 * Returns a description with only the plain part set; without documentation view rights, a fixed
 * no-permission message replaces the text.
 */
using Brivitro.Repository.Services.DTO;

namespace Brivitro.Repository.Services.Services;

public class PlainDescriptionService
{
    public static DescriptionDTO GetPlainDescription(string plainDescription, bool documentationView)
    {
        string plainDescriptionToReturn = documentationView ? plainDescription : "You don't have permissions to view this object's metadata";
        return new DescriptionDTO(string.Empty, plainDescriptionToReturn, string.Empty);
    }
}
