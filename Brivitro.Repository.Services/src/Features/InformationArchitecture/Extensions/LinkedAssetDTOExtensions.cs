/*
 * Sets a linked asset's editable and importance flags from the links that match its object id and
 * type.
 */
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using Brivitro.Repository.Services.Features.LinkedAssets.DTO;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Repository.Services.Features.InformationArchitecture.Extensions
{
    public static class LinkedAssetDTOExtensions
    {
        public static void SetImportantAndEditableProperties(this LinkedAssetDTO obj, List<LinkQueryModel> links)
        {
            var currentObjectLinks = links.Where(x => x.ObjectId == obj.Object.Id && x.ObjectType == obj.Object.Type.Value);

            // All is true on an empty sequence, so an asset with no matching links is not
            // editable.
            obj.IsEditable = !currentObjectLinks.All(x => x.IsChild);

            obj.IsImportant = currentObjectLinks.FirstOrDefault(x => !x.IsChild)?.IsImportant ?? false;
            // OrderBy puts false before true, so this is true only when every child link is
            // important.
            obj.IsChildImportant = currentObjectLinks.Where(x => x.IsChild).OrderBy(x => x.IsImportant).FirstOrDefault()?.IsImportant ?? false;
        }
    }
}
