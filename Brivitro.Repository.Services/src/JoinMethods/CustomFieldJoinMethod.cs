/*
 * Builds arrays of custom field DTOs from field definitions plus stored field data, in two
 * variants that differ only in which collection builder method they call. The class is marked
 * obsolete.
 */
using Brivitro.Application.Features.CustomFields.Builders;
using Brivitro.Application.Features.CustomFields.Models;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Repository.Services.JoinMethods;

[System.Obsolete]
public class CustomFieldJoinMethod
{
    public CustomFieldDTO[] JoinCustomFields(IEnumerable<CustomFields> definitions, CustomFieldsData data)
    {
        // A null definitions set yields null, not an empty array, so callers must check for null.
        if (definitions is null)
            return null;

        return new CustomFieldDTOCollectionBuilder().Build(definitions, data).ToArray();
    }

    public CustomFieldDTO[] JoinCustomFieldsWithDefinitions(IEnumerable<CustomFields> definitions, CustomFieldsData data)
    {
        // Same null rule as above; only the builder call differs.
        if (definitions is null)
            return null;

        return new CustomFieldDTOCollectionBuilder().BuildWithDefinitions(definitions, data).ToArray();
    }
}
