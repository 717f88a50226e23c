/*
 * Wraps description data: short plain text is delegated to DescriptionTool, and an IDescription is
 * copied into a DescriptionDTO.
 */
using Brivitro.Application.Common.Exceptions;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.Services.DTO;
using Brivitro.Public.Models.Public.v1.Common.Tools;

namespace Brivitro.Repository.Services.Tools;

public static class DescriptionHelper
{
    public static string GetShortDescriptionPlain(string descriptionPlain, int? length = null)
    {
        return DescriptionTool.GetShortDescriptionPlain(descriptionPlain, length);
    }

    public static DescriptionDTO GetDescription(IDescription data)
    {
        if (data is null)
        {
            throw new ObjectNotFoundException();
        }

        // Both description forms are passed through unchanged, and the third argument is always an
        // empty string.
        return new DescriptionDTO(
            data.Description,
            data.DescriptionPlain,
            string.Empty);
    }
}
